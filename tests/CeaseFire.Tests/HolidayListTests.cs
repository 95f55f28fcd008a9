/*
 * Checks that the holiday list shows only one year's holidays and that the next and previous links
 * move between years.
 */
using System;
using Xunit;

namespace CeaseFire.Tests
{
    public class HolidayListTests
    {
        [Fact]
        public void ShowsTheHolidaysOfOneYearAndMovesBetweenYears()
        {
            int year = DateTime.Now.Year;
            string name = Guid.NewGuid().ToString("N");
            // Both holidays fall on 1 March, one this year and one next, so each year's page must
            // show exactly one of them.
            Site.Sql("INSERT INTO HolidayMaster VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)", Guid.NewGuid(), new DateTime(year, 3, 1), "THIS " + name,
                Guid.NewGuid(), new DateTime(year + 1, 3, 1), "NEXT " + name);
            Site site = new Site();
            site.LogIn("ADMIN", "admin");

            site.Get("CompanyModule/HolidayList.aspx");
            Assert.Contains(">" + year + "</span>", site.Html);
            // Dates are shown as dd/MM/yyyy, so 1 March appears as 01/03/ followed by the year.
            Assert.Contains("<td>01/03/" + year + "</td>", site.Row("THIS " + name));
            Assert.DoesNotContain("NEXT " + name, site.Html);

            site.Click("lnkNextYear");
            Assert.Contains(">" + (year + 1) + "</span>", site.Html);
            Assert.Contains("NEXT " + name, site.Html);
            Assert.DoesNotContain("THIS " + name, site.Html);

            site.Click("lnkPreviousYear");
            Assert.Contains("THIS " + name, site.Html);
        }
    }
}
