/*
 * Acts as a small browser for the WebForms site. Each Site keeps its own cookies and the last page
 * and its URL, and Click rebuilds that page's form, hidden fields included, as a browser posts it
 * back. Static helpers reach the PostgreSQL database directly to seed rows and check what pages
 * wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;

namespace CeaseFire.Tests
{
    // A browser session on the running site (CEASEFIRE_URL): pages are posted back with all their fields.
    public class Site
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("CEASEFIRE_URL") ?? "http://127.0.0.1:8080/";
        public const string CompanyID = "00000000-0000-0000-0000-000000000001";

        /// <summary>
        /// The cookie container keeps the session cookie between requests, so one instance is one
        /// logged-in user.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
        public string Html;
        /// <summary>
        /// This is the final URL after any redirects, which tests use to see where a login or a
        /// save led.
        /// </summary>
        public Uri Page;

        public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

        string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.Send(request);
            Page = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }

        static string Decode(string text) => WebUtility.HtmlDecode(text);

        static string Attr(string tag, string name) => Decode(Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"").Groups[1].Value);

        // The part of the page from the <tr> holding text to its </tr>.
        public string Row(string text)
        {
            // The text must be on the page and inside a table row; the row runs from the last <tr
            // before it to the first </tr> after it.
            int at = Html.IndexOf(text);
            int start = Html.LastIndexOf("<tr", at);
            return Html.Substring(start, Html.IndexOf("</tr>", at) - start);
        }

        // Clicks the control with this ID (a submit button, or anything that calls __doPostBack) in scope
        // (the page by default), after setting fields, named by control ID, as a user would type them.
        public string Click(string id, Dictionary<string, string> fields = null, string scope = null)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                string type = Attr(input.Value, "type");
                // Submit buttons are left out, since only the clicked one is posted, and so are
                // unchecked checkboxes, as a browser does.
                if (type != "submit" && (type != "checkbox" || input.Value.Contains("checked")))
                    form[Attr(input.Value, "name")] = Attr(input.Value, "value");
            }
            // Leading line breaks are trimmed because HTML drops a newline right after <textarea>.
            foreach (Match area in Regex.Matches(Html, "<textarea ([^>]*)>([^<]*)</textarea>"))
                form[Attr(area.Groups[1].Value, "name")] = Decode(area.Groups[2].Value).TrimStart('\r', '\n');
            foreach (Match select in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" [^>]*>");
                // Without a selected option, the first value in the list is taken, matching a
                // browser's default.
                form[Attr(select.Groups[1].Value, "name")] = Attr(option.Success ? option.Value : select.Groups[2].Value, "value");
            }
            foreach (var field in fields ?? new Dictionary<string, string>())
                form[form.Keys.Single(name => name.EndsWith("$" + field.Key))] = field.Value;

            // Matches either a name attribute or a __doPostBack call, whose quote may be
            // HTML-encoded. Distinct merges a control found both ways, and Single below needs
            // exactly one.
            string[] names = Regex.Matches(scope ?? Html, "(?:name=\"|__doPostBack\\((?:'|&#39;))([^\"'&]*\\$" + Regex.Escape(id) + ")[\"'&]")
                .Select(m => m.Groups[1].Value).Distinct().ToArray();
            string target = names.Single();
            // A submit button posts its own name; anything else is raised through __EVENTTARGET,
            // as __doPostBack does.
            if (Regex.IsMatch(Html, "type=\"submit\" name=\"" + Regex.Escape(target) + "\""))
                form[target] = "";
            else
                form["__EVENTTARGET"] = target;
            return Send(new HttpRequestMessage(HttpMethod.Post, Page) { Content = new FormUrlEncodedContent(form) });
        }

        public string LogIn(string code, string password)
        {
            Get("LogIn.aspx");
            return Click("btnLogin", new Dictionary<string, string> { ["txtUserCode"] = code, ["txtPassword"] = password });
        }

        public static object Sql(string sql, params object[] args)
        {
            using var connection = new NpgsqlConnection("Host=127.0.0.1;Database=ceasefire;Username=ceasefire;Password=ceasefire");
            connection.Open();
            using var command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("p" + i, args[i]);
            // Returns the first column of the first row, so tests can read single values or run
            // statements and ignore the result.
            return command.ExecuteScalar();
        }

        // A new active employee of the company, password "pw"; returns its code.
        public static string NewEmployee(string name = "TEST EMPLOYEE")
        {
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Sql("INSERT INTO EmployeeMaster (EmployeeID, EmployeeCode, EmployeeName, Password, OfficeID) VALUES (@p0, @p1, @p2, crypt('pw', gen_salt('bf')), @p3)",
                Guid.NewGuid(), code, name, new Guid(CompanyID));
            return code;
        }
    }
}
