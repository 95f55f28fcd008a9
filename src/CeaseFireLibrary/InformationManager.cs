using System;
using System.Data;
using System.Linq;

namespace CeaseFireLibrary
{
    // Reads of the CeaseFire database.
    public static class InformationManager
    {
        // The active employee with this code and password, with his office; null when there is none.
        public static DataRow GetLoginDetail(string code, string password)
        {
            // crypt with the stored hash as its salt hashes the typed password the same way, so
            // the two are equal only for the right password; inactive employees never match.
            return DataHelper.GetRow("SELECT e.*, o.OfficeName FROM EmployeeMaster e JOIN OfficeMaster o ON o.OfficeID = e.OfficeID"
                + " WHERE e.EmployeeCode = @p0 AND e.Password = crypt(@p1, e.Password) AND e.IsActive", code, password);
        }

        // The employee's office, "CODE - NAME", address, city, state and contact details.
        public static DataRow GetEmployeeDetail(Guid employeeID)
        {
            // The LEFT JOINs keep the employee when city or state is unset, and those columns are
            // then null. The quoted aliases become the captions that are shown.
            return DataHelper.GetRow("SELECT o.OfficeName AS \"Office Name\", e.EmployeeCode || ' - ' || e.EmployeeName AS \"User Name\","
                + " e.PresentAdd1 AS \"Address1\", e.PresentAdd2 AS \"Address2\", c.CityName AS \"City\", s.StateName AS \"State\","
                + " e.OfficeMobile AS \"Mobile No\", e.OfficePhone AS \"Phone No\", e.OfficeEmailID AS \"Email\" FROM EmployeeMaster e"
                + " JOIN OfficeMaster o ON o.OfficeID = e.OfficeID LEFT JOIN CityMaster c ON c.CityID = e.PresentCityID"
                + " LEFT JOIN StateMaster s ON s.StateID = e.PresentStateID WHERE e.EmployeeID = @p0", employeeID);
        }

        public static DataRow GetEmployeeRow(Guid employeeID)
        {
            return DataHelper.GetRow("SELECT * FROM EmployeeMaster WHERE EmployeeID = @p0", employeeID);
        }

        // The employee's events, by date.
        public static DataSet GetPlanner(Guid employeeID)
        {
            // The date comes out as DD/MM/YYYY text, e.g. 25/12/2030. Ordering uses the date
            // column, not that text, and events on the same day are ordered by creation time.
            return DataHelper.GetDataSet("SELECT EventID, to_char(EventDate, 'DD/MM/YYYY') AS \"Event Date\", Title AS \"Title\","
                + " Description AS \"Description\" FROM Event WHERE CreatedBy = @p0 ORDER BY EventDate, CreatedDate", employeeID);
        }

        // That year's holidays, by date.
        public static DataSet GetHolidayList(int year)
        {
            // extract(year) keeps every date of the given year; for 2025 that is 01/01/2025
            // through 31/12/2025.
            return DataHelper.GetDataSet("SELECT to_char(HolidayDate, 'DD/MM/YYYY') AS \"Holiday Date\", HolidayName AS \"Holiday\""
                + " FROM HolidayMaster WHERE extract(year FROM HolidayDate) = @p0 ORDER BY HolidayDate", year);
        }

        // The blogs the employee wrote today, with the office or employee each is for.
        public static DataSet GetBlogsCurrentDateOnly(Guid employeeID)
        {
            // BlogsForID is either an office or an employee. coalesce uses the office name when
            // one joins and otherwise "CODE - NAME". CreatedDate >= today's midnight keeps only
            // today's blogs.
            return DataHelper.GetDataSet("SELECT b.BlogsID, b.BlogsCategory AS \"Blogs Category\", b.Subject AS \"Subject\", b.BlogsFor AS \"Blogs For\","
                + " coalesce(o.OfficeName, e.EmployeeCode || ' - ' || e.EmployeeName) AS \"Company/User Name\", b.Blogs AS \"Blogs\" FROM Blogs b"
                + " LEFT JOIN OfficeMaster o ON o.OfficeID = b.BlogsForID LEFT JOIN EmployeeMaster e ON e.EmployeeID = b.BlogsForID"
                + " WHERE b.CreatedBy = @p0 AND b.CreatedDate >= @p1 ORDER BY b.CreatedDate", employeeID, DateTime.Today);
        }

        private static string[] GetSuggestion(string sql, params object[] args)
        {
            // Returns the first column of each row as text, or an empty array when nothing
            // matches.
            return DataHelper.GetTable(sql, args).Rows.Cast<DataRow>().Select(row => row[0].ToString()).ToArray();
        }

        // "CODE - NAME" of the offices under the office named parentOfficeName whose code or name starts with prefixText.
        public static string[] GetOfficeByParentOfficeSuggestion(string prefixText, int count, string parentOfficeName)
        {
            // ILIKE against prefix || '%' is a case-insensitive starts-with, so "s1" finds "S1…".
            // LIMIT caps the list at count entries.
            return GetSuggestion("SELECT o.OfficeCode || ' - ' || o.OfficeName FROM OfficeMaster o JOIN OfficeMaster p ON p.OfficeID = o.ParentOfficeID"
                + " WHERE p.OfficeName = @p0 AND (o.OfficeCode ILIKE @p1 || '%' OR o.OfficeName ILIKE @p1 || '%') ORDER BY 1 LIMIT @p2",
                parentOfficeName, prefixText, count);
        }

        // "CODE - NAME" of the active employees of the office whose code or name starts with prefixText.
        public static string[] GetActiveUserByOfficeSuggestion(string prefixText, int count, string officeID)
        {
            // officeID arrives as text and is cast to uuid, so a string that is not a GUID makes
            // the query fail.
            return GetSuggestion("SELECT EmployeeCode || ' - ' || EmployeeName FROM EmployeeMaster WHERE OfficeID = @p0::uuid AND IsActive"
                + " AND (EmployeeCode ILIKE @p1 || '%' OR EmployeeName ILIKE @p1 || '%') ORDER BY 1 LIMIT @p2", officeID, prefixText, count);
        }
    }
}
