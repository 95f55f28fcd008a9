/*
 * Adds, edits and deletes planner events as a fresh employee, after checking that the page needs a
 * login.
 */
using Xunit;

namespace CeaseFire.Tests
{
    public class PlannerTests
    {
        [Fact]
        public void EventsAreAddedEditedAndDeleted()
        {
            Site site = new Site();
            site.Get("CompanyModule/Planner.aspx");
            Assert.EndsWith("/LogIn.aspx", site.Page.AbsolutePath);
            site.LogIn(Site.NewEmployee(), "pw");

            Assert.Contains("Please Check Title !", site.Click("htmlSave", new() { ["txtDescription"] = "no title" }));
            // A new employee has no events, so no edit link is on the page.
            Assert.DoesNotContain("lnkEdit", site.Html);
            site.Click("htmlSave", new() { ["txtTitle"] = "First", ["txtDescription"] = "one" });
            // Event dates are typed as dd/MM/yyyy; the first save leaves the date field as the
            // page filled it.
            site.Click("htmlSave", new() { ["txtEventDate"] = "25/12/2030", ["txtTitle"] = "Second", ["txtDescription"] = "two" });
            Assert.Contains("<td>FIRST</td>", site.Html);
            Assert.Contains("<td>25/12/2030</td>", site.Row("<td>SECOND</td>"));

            // The row scope singles out this event's edit link among several.
            site.Click("lnkEdit", null, site.Row("<td>FIRST</td>"));
            site.Click("htmlUpdate", new() { ["txtTitle"] = "Renamed" });
            Assert.Contains("<td>RENAMED</td>", site.Html);
            Assert.DoesNotContain("<td>FIRST</td>", site.Html);

            site.Click("lnkDelete", null, site.Row("<td>RENAMED</td>"));
            Assert.DoesNotContain("RENAMED", site.Html);
            Assert.Contains("<td>SECOND</td>", site.Html);

            // An ISO-style date fails to parse, and the parse error reaches the page; the event is
            // not saved.
            Assert.Contains("not recognized as a valid DateTime",
                site.Click("htmlSave", new() { ["txtEventDate"] = "2030-12-25", ["txtTitle"] = "Bad date", ["txtDescription"] = "x" }));
            Assert.DoesNotContain("BAD DATE", site.Html);
        }
    }
}
