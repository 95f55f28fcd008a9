using System;
using System.Data;

namespace CeaseFireLibrary
{
    // Reads of the CeaseFire database.
    public static class InformationManager
    {
        // The active employee with this code and password, with his office; null when there is none.
        public static DataRow GetLoginDetail(string code, string password)
        {
            return DataHelper.GetRow("SELECT e.*, o.OfficeName FROM EmployeeMaster e JOIN OfficeMaster o ON o.OfficeID = e.OfficeID"
                + " WHERE e.EmployeeCode = @p0 AND e.Password = @p1 AND e.IsActive", code, password);
        }

        // The employee's events, by date.
        public static DataSet GetPlanner(Guid employeeID)
        {
            return DataHelper.GetDataSet("SELECT EventID, to_char(EventDate, 'DD/MM/YYYY') AS \"Event Date\", Title AS \"Title\","
                + " Description AS \"Description\" FROM Event WHERE CreatedBy = @p0 ORDER BY EventDate, CreatedDate", employeeID);
        }

        // That year's holidays, by date.
        public static DataSet GetHolidayList(int year)
        {
            return DataHelper.GetDataSet("SELECT to_char(HolidayDate, 'DD/MM/YYYY') AS \"Holiday Date\", HolidayName AS \"Holiday\""
                + " FROM HolidayMaster WHERE extract(year FROM HolidayDate) = @p0 ORDER BY HolidayDate", year);
        }
    }
}
