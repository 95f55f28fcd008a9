/*
 * Keeps the login details in the ASP.NET session under fixed keys, reached through
 * HttpContext.Current. It therefore works only inside a request that has session state. LogIn
 * writes five of the values, and EmployeeCodeName joins two of them.
 */
using System;
using System.Web;

namespace CeaseFireLibrary
{
    // The logged-in employee and his office, kept in the ASP.NET session.
    public static class SessionManager
    {
        private static object Get(string key)
        {
            // Session is null where session state is off, so the property getters and setters
            // throw there.
            return HttpContext.Current.Session[key];
        }

        private static void Set(string key, object value)
        {
            HttpContext.Current.Session[key] = value;
        }

        public static string CompanyName
        {
            // Using "as string" gives null while the key is still absent.
            get { return Get("CompanyName") as string; }
            set { Set("CompanyName", value); }
        }

        public static Guid CompanyID
        {
            // An absent key gives Guid.Empty instead of a failed unboxing, so callers can test for
            // Guid.Empty.
            get { return Get("CompanyID") == null ? Guid.Empty : (Guid)Get("CompanyID"); }
            set { Set("CompanyID", value); }
        }

        public static Guid EmployeeID
        {
            get { return Get("EmployeeID") == null ? Guid.Empty : (Guid)Get("EmployeeID"); }
            set { Set("EmployeeID", value); }
        }

        public static string EmployeeCode
        {
            get { return Get("EmployeeCode") as string; }
            set { Set("EmployeeCode", value); }
        }

        public static string EmployeeName
        {
            get { return Get("EmployeeName") as string; }
            set { Set("EmployeeName", value); }
        }

        public static string EmployeeCodeName
        {
            // Before login both parts are null, and concatenation treats null as empty, which
            // gives " - ".
            get { return EmployeeCode + " - " + EmployeeName; }
        }
    }
}
