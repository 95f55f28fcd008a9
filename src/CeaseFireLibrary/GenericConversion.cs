/*
 * Parses form input, leniently for numbers and strictly for dates.
 */
using System;
using System.Globalization;

namespace CeaseFireLibrary
{
    public static class GenericConversion
    {
        public static int ConvertToInt32(string text)
        {
            int value;
            // Null, empty, non-numeric or out-of-range text gives 0; for example, "12a" gives 0.
            return int.TryParse(text, out value) ? value : 0;
        }

        // Dates are entered and shown as dd/MM/yyyy.
        public static DateTime ConvertToDateTime(string text)
        {
            // Throws on null text or on any other layout; a day or month written with a single
            // digit fails.
            return DateTime.ParseExact(text.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
