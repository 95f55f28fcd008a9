/*
 * Changes a fresh employee's password, checking that a mismatched confirmation or a wrong old
 * password changes nothing and that only the new password logs in afterwards.
 */
using Xunit;

namespace CeaseFire.Tests
{
    public class ResetPasswordTests
    {
        [Fact]
        public void ChangesThePasswordOnlyWithTheRightOldOne()
        {
            string code = Site.NewEmployee();
            Site site = new Site();
            site.LogIn(code, "pw");
            site.Get("CommonModule/ResetPassword.aspx");
            Assert.DoesNotContain("btnLogin", site.Html);

            Assert.Contains("New Password and Confirm Password mismatch !",
                site.Click("btnSave", new() { ["txtOldPassword"] = "pw", ["txtNewPassword"] = "new", ["txtConfirmPassword"] = "other" }));
            Assert.Contains("Old password is wrong !",
                site.Click("btnSave", new() { ["txtOldPassword"] = "bad", ["txtNewPassword"] = "new", ["txtConfirmPassword"] = "new" }));
            // The stored hash still matches pw, checked with pgcrypto's crypt against the stored
            // salt.
            Assert.Equal(true, Site.Sql("SELECT Password = crypt('pw', Password) FROM EmployeeMaster WHERE EmployeeCode = @p0", code));

            site.Click("btnSave", new() { ["txtOldPassword"] = "pw", ["txtNewPassword"] = "new", ["txtConfirmPassword"] = "new" });
            // The new password is stored hashed, not as typed.
            Assert.NotEqual("new", Site.Sql("SELECT Password FROM EmployeeMaster WHERE EmployeeCode = @p0", code));
            // After the change the page offers a login button, which leads to the login page.
            site.Click("btnLogin");
            Assert.EndsWith("/LogIn.aspx", site.Page.AbsolutePath);
            Assert.Contains("Invalid user code or password !", site.LogIn(code, "pw"));
            site.LogIn(code, "new");
            Assert.EndsWith("/CompanyModule/Planner.aspx", site.Page.AbsolutePath);
        }
    }
}
