using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CeaseFireLibrary
{
    // Writes to the CeaseFire database; a table's key is its first column.
    public static class TransactionManager
    {
        // A new, empty row with the columns of the table.
        public static DataRow CreateDataRow(string table)
        {
            // WHERE false returns no rows but keeps the columns, so the new row carries the
            // table's schema.
            return DataHelper.GetTable("SELECT * FROM " + table + " WHERE false").NewRow();
        }

        private static DataColumn[] ColumnsWithValues(DataRow row)
        {
            // Null columns are left out. An insert therefore leaves them to the database, and an
            // update never sets a column to null.
            return row.Table.Columns.Cast<DataColumn>().Where(column => !row.IsNull(column)).ToArray();
        }

        // Inserts the row's non-null columns, stamped with the logged-in employee and the time where the table has them.
        public static void Save(DataRow row, string table)
        {
            // A table with CreatedBy is assumed to also have CreatedDate. The stamps are set
            // before the columns are collected so that they are included.
            if (row.Table.Columns.Contains("CreatedBy"))
            {
                row["CreatedBy"] = SessionManager.EmployeeID;
                row["CreatedDate"] = DateTime.Now;
            }
            DataColumn[] columns = ColumnsWithValues(row);
            // Parameters are numbered in column order: columns A, B, C become @p0, @p1, @p2.
            DataHelper.Execute("INSERT INTO " + table + " (" + string.Join(", ", columns.Select(column => column.ColumnName))
                + ") VALUES (" + string.Join(", ", columns.Select((column, i) => "@p" + i)) + ")",
                columns.Select(column => row[column]).ToArray());
        }

        // Updates the row's non-null columns by its key.
        public static void Update(DataRow row, string table)
        {
            // The first column is the key, so it is kept out of the SET list.
            DataColumn[] columns = ColumnsWithValues(row).Skip(1).ToArray();
            List<object> args = columns.Select(column => row[column]).ToList();
            // The key goes last; with three SET columns (@p0 to @p2), the key is @p3.
            args.Add(row[0]);
            DataHelper.Execute("UPDATE " + table + " SET " + string.Join(", ", columns.Select((column, i) => column.ColumnName + " = @p" + i))
                + " WHERE " + row.Table.Columns[0].ColumnName + " = @p" + columns.Length, args.ToArray());
        }

        // True when the row with this key was deleted.
        public static bool Delete(DataRow row, string table)
        {
            return DataHelper.Execute("DELETE FROM " + table + " WHERE " + row.Table.Columns[0].ColumnName + " = @p0", row[0]) > 0;
        }

        // "SUCCESS" when oldPassword is the employee's password, which then becomes newPassword; else a message for the user.
        public static string ResetPassword(Guid employeeID, string oldPassword, string newPassword)
        {
            // The old password is checked inside the same UPDATE, so nothing changes when it is
            // wrong. The new password is stored as a fresh bcrypt hash; @p2 is newPassword.
            int rows = DataHelper.Execute("UPDATE EmployeeMaster SET Password = crypt(@p2, gen_salt('bf')) WHERE EmployeeID = @p0 AND Password = crypt(@p1, Password)",
                employeeID, oldPassword, newPassword);
            return rows > 0 ? "SUCCESS" : "Old password is wrong !";
        }
    }
}
