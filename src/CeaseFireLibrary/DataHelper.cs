/*
 * Each call builds its own command and connection from the "CeaseFire" connection string and
 * closes them before returning. Arguments bind by position, so the first argument is @p0.
 * GetDataSet and GetRow both read through GetTable.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace CeaseFireLibrary
{
    // Runs parameterised SQL on the "CeaseFire" database of web.config; args are bound to @p0, @p1, ...
    internal static class DataHelper
    {
        private static NpgsqlCommand Command(string sql, object[] args)
        {
            NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["CeaseFire"].ConnectionString);
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
            {
                // A null argument is sent as DBNull, which is SQL NULL. For example, GetRow(sql,
                // "X", null) binds "X" to @p0 and NULL to @p1.
                command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            }
            return command;
        }

        public static DataTable GetTable(string sql, params object[] args)
        {
            using (NpgsqlCommand command = Command(sql, args))
            using (command.Connection)
            {
                DataTable table = new DataTable();
                // Fill opens the closed connection itself and closes it again afterwards.
                new NpgsqlDataAdapter(command).Fill(table);
                return table;
            }
        }

        public static DataSet GetDataSet(string sql, params object[] args)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(GetTable(sql, args));
            return dataSet;
        }

        public static DataRow GetRow(string sql, params object[] args)
        {
            DataTable table = GetTable(sql, args);
            // No rows gives null rather than an exception, and any rows after the first are
            // ignored.
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        public static int Execute(string sql, params object[] args)
        {
            using (NpgsqlCommand command = Command(sql, args))
            using (command.Connection)
            {
                // ExecuteNonQuery, unlike Fill, needs a connection that is already open.
                command.Connection.Open();
                // Returns the number of rows affected.
                return command.ExecuteNonQuery();
            }
        }
    }
}
