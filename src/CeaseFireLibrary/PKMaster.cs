/*
 * Turns a typed code or name into its Guid key. It runs a one-parameter query through
 * DataHelper.GetRow and takes the first column of the first row.
 */
using System;
using System.Data;

namespace CeaseFireLibrary
{
    // Keys looked up by code or name; Guid.Empty when nothing is found.
    public static class PKMaster
    {
        private static Guid GetID(string sql, string value)
        {
            DataRow dr = DataHelper.GetRow(sql, value);
            // When several rows match, only the first returned is used, and a DBNull in that
            // column throws on the cast.
            return dr == null ? Guid.Empty : (Guid)dr[0];
        }

        // The office with this code or this name.
        public static Guid GetCompanyID(string code)
        {
            // Either column may match, so text that is one office's code and another's name can
            // return either office.
            return GetID("SELECT OfficeID FROM OfficeMaster WHERE OfficeCode = @p0 OR OfficeName = @p0", code);
        }

        public static Guid GetEmployeeID(string code)
        {
            return GetID("SELECT EmployeeID FROM EmployeeMaster WHERE EmployeeCode = @p0", code);
        }

        public static Guid GetCityID(string name)
        {
            // Upper-casing both sides makes the match case-insensitive.
            return GetID("SELECT CityID FROM CityMaster WHERE upper(CityName) = upper(@p0)", name);
        }

        public static Guid GetStateIDByName(string name)
        {
            return GetID("SELECT StateID FROM StateMaster WHERE upper(StateName) = upper(@p0)", name);
        }
    }
}
