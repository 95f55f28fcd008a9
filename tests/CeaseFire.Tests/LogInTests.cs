/*
 * Walks the login page through an empty password, a wrong one, an inactive employee and the right
 * password, which lands on the planner.
 */
using System.Collections.Generic;
using Xunit;

namespace CeaseFire.Tests
{
    public class LogInTests
    {
        [Fact]
        public void EmptyOrWrongPasswordIsRefusedAndTheRightOneOpensThePlanner()
        {
            Site site = new Site();
            site.Get("LogIn.aspx");
            Assert.Contains("Please enter password !", site.Click("btnLogin", new Dictionary<string, string> { ["txtUserCode"] = "ADMIN" }));
            Assert.Contains("Invalid user code or password !", site.LogIn("ADMIN", "wrong"));
            string inactive = Site.NewEmployee();
            Site.Sql("UPDATE EmployeeMaster SET IsActive = false WHERE EmployeeCode = @p0", inactive);
            // An inactive employee gets the same message as a wrong password, even with the right
            // one.
            Assert.Contains("Invalid user code or password !", site.LogIn(inactive, "pw"));
            site.LogIn("ADMIN", "admin");
            Assert.EndsWith("/CompanyModule/Planner.aspx", site.Page.AbsolutePath);
        }
    }
}
