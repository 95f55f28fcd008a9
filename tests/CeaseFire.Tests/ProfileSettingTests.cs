/*
 * Checks that the profile page shows the employee and office, refuses bad mobile and phone
 * numbers, and saves the contact details, after which the session is over.
 */
using System;
using Xunit;

namespace CeaseFire.Tests
{
    public class ProfileSettingTests
    {
        [Fact]
        public void ShowsAndSavesTheEmployeesContactDetails()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Guid state = Guid.NewGuid(), city = Guid.NewGuid();
            // The city's third value, @p0, ties it to the new state.
            Site.Sql("INSERT INTO StateMaster VALUES (@p0, @p1); INSERT INTO CityMaster VALUES (@p2, @p3, @p0)", state, "STATE " + tag, city, "CITY " + tag);
            string code = Site.NewEmployee("PROFILE " + tag);
            Site site = new Site();
            site.LogIn(code, "pw");

            site.Get("CommonModule/ProfileSetting.aspx");
            Assert.Contains("value=\"" + code + " - PROFILE " + tag + "\"", site.Html);
            Assert.Contains("value=\"CEASEFIRE\"", site.Html);
            Assert.DoesNotContain("btnLogin", site.Html);
            Assert.Contains("Please enter valid mobile no. !", site.Click("btnSave", new() { ["txtMobileNo"] = "987654321" }));
            // The mobile number is now ten digits, so only the five-digit phone number is at
            // fault.
            Assert.Contains("Please enter valid phone no. !", site.Click("btnSave", new() { ["txtMobileNo"] = "9876543210", ["txtPhoneNo"] = "12345" }));
            // Refused saves write nothing, so the mobile column is still null.
            Assert.Equal(DBNull.Value, Site.Sql("SELECT OfficeMobile FROM EmployeeMaster WHERE EmployeeCode = @p0", code));

            site.Click("btnSave", new() { ["txtAddress1"] = "1 Main Road", ["txtAddress2"] = "North", ["txtCity"] = "city " + tag, ["txtState"] = "STATE " + tag,
                ["txtMobileNo"] = "9876543210", ["txtPhoneNo"] = "020-2345678", ["txtEmailID"] = "me@example.com" });
            Assert.Contains("btnLogin", site.Html);
            // Text is stored upper-cased, and the lower-case city and the state names are stored
            // as the IDs of the rows seeded above.
            Assert.Equal("1 MAIN ROAD|NORTH|9876543210|020-2345678|ME@EXAMPLE.COM|" + city + "|" + state, Site.Sql("SELECT concat_ws('|', PresentAdd1, PresentAdd2,"
                + " OfficeMobile, OfficePhone, OfficeEmailID, PresentCityID, PresentStateID) FROM EmployeeMaster WHERE EmployeeCode = @p0", code));
            site.Get("CommonModule/ProfileSetting.aspx");
            // Once the details are saved, the session no longer reaches the page, which redirects
            // to login.
            Assert.EndsWith("/LogIn.aspx", site.Page.AbsolutePath);
        }
    }
}
