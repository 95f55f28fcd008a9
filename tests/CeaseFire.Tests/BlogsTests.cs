/*
 * Drives the Blogs page and the autocomplete web service through a logged-in Site session, seeding
 * offices and employees straight into the database. Each test tags its rows with a random
 * eight-character code, so names never collide with rows from earlier runs.
 */
using System;
using System.Net.Http;
using System.Text;
using Xunit;

namespace CeaseFire.Tests
{
    public class BlogsTests
    {
        /// <summary>
        /// Posts the JSON body an ASMX script method expects and returns the raw response text, so
        /// the assertions search it for a JSON array.
        /// </summary>
        static string Suggest(string method, string prefixText, string contextKey)
        {
            string json = "{\"prefixText\":\"" + prefixText + "\",\"count\":10,\"contextKey\":\"" + contextKey + "\"}";
            using HttpClient client = new HttpClient();
            return client.PostAsync(Site.Url + "WebService/AutoComplete.asmx/" + method, new StringContent(json, Encoding.UTF8, "application/json"))
                .Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void BlogsForAnOfficeOrAnEmployeeAreSavedEditedAndDeleted()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            string office = "B" + tag + " - BRANCH " + tag;
            Site.Sql("INSERT INTO OfficeMaster VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid(), "B" + tag, "BRANCH " + tag, new Guid(Site.CompanyID));
            string employee = Site.NewEmployee("READER " + tag) + " - READER " + tag;
            Site site = new Site();
            site.LogIn(Site.NewEmployee(), "pw");
            site.Get("CompanyModule/Blogs.aspx");

            site.Click("htmlSave", new() { ["txtSubject"] = "Office news", ["txtBlogsFor"] = office, ["txtBlogs"] = "for the branch" });
            site.Click("ddlBlogsFor", new() { ["ddlBlogsFor"] = "EMPLOYEE" });
            site.Click("htmlSave", new() { ["txtSubject"] = "Personal news", ["txtBlogsFor"] = employee, ["txtBlogs"] = "for the reader" });
            // An office blog shows the office name alone, not the typed CODE - NAME text, while an
            // employee blog shows CODE - NAME; subjects come back upper-cased.
            Assert.Contains("<td>BRANCH " + tag + "</td>", site.Row("<td>OFFICE NEWS</td>"));
            Assert.Contains("<td>" + employee + "</td>", site.Row("<td>PERSONAL NEWS</td>"));
            // A CODE - NAME that matches no office or employee is refused, and nothing is saved.
            Assert.Contains("Please Check Blogs For !", site.Click("htmlSave", new() { ["txtSubject"] = "Lost", ["txtBlogsFor"] = "NOBODY - NO ONE", ["txtBlogs"] = "x" }));
            Assert.DoesNotContain("<td>LOST</td>", site.Html);

            // Scoping to the row picks that row's lnkEdit, since Click demands exactly one match.
            site.Click("lnkEdit", null, site.Row("<td>PERSONAL NEWS</td>"));
            site.Click("htmlUpdate", new() { ["txtSubject"] = "Changed news" });
            Assert.Contains("<td>" + employee + "</td>", site.Row("<td>CHANGED NEWS</td>"));
            Assert.DoesNotContain("PERSONAL NEWS", site.Html);
            site.Click("lnkDelete", null, site.Row("<td>CHANGED NEWS</td>"));
            Assert.DoesNotContain("CHANGED NEWS", site.Html);
            Assert.Contains("<td>OFFICE NEWS</td>", site.Html);
        }

        [Fact]
        public void SuggestionsAreTheMatchingOfficesAndActiveEmployees()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Site.Sql("INSERT INTO OfficeMaster VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid(), "S" + tag, "SUB " + tag, new Guid(Site.CompanyID));
            string active = Site.NewEmployee("ACTIVE " + tag);
            Site.Sql("UPDATE EmployeeMaster SET IsActive = false WHERE EmployeeCode = @p0", Site.NewEmployee("ACTIVE " + tag + " GONE"));

            // The prefixes are typed in lower case and still match. The bracketed array must hold
            // exactly one name, so the deactivated employee added above, whose name shares the
            // prefix, must be left out.
            Assert.Contains("[\"S" + tag + " - SUB " + tag + "\"]", Suggest("GetOfficeByParentOfficeSuggestion", "s" + tag, "CEASEFIRE"));
            Assert.Contains("[\"" + active + " - ACTIVE " + tag + "\"]", Suggest("GetActiveUserByOfficeSuggestion", "active " + tag, Site.CompanyID));
        }
    }
}
