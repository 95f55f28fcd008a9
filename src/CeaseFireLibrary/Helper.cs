/*
 * Splits the "CODE - NAME" text used by the suggestion boxes into its parts, and checks phone
 * numbers with regular expressions.
 */
using System.Text.RegularExpressions;

namespace CeaseFireLibrary
{
    public static class Helper
    {
        // "CODE - NAME" -> "CODE"; text without " - " is returned trimmed.
        public static string GetCode(string text)
        {
            int index = text.IndexOf(" - ");
            // Splits at the first " - ", so "A1 - B - C" gives "A1". A null text throws.
            return (index < 0 ? text : text.Substring(0, index)).Trim();
        }

        // "CODE - NAME" -> "NAME"; text without " - " is returned trimmed.
        public static string GetName(string text)
        {
            int index = text.IndexOf(" - ");
            // Adding 3 skips " - ", so "A1 - B - C" gives "B - C".
            return (index < 0 ? text : text.Substring(index + 3)).Trim();
        }

        public static bool ValidateMobleNo(string no, bool required)
        {
            // Needs exactly ten digits, with no spaces or signs.
            return Validate(no, required, @"^\d{10}$");
        }

        public static bool ValidatePhoneNo(string no, bool required)
        {
            // Allows 6 to 15 digits, with hyphens or spaces anywhere around them; "022-123 456"
            // has 9 digits and passes.
            return Validate(no, required, @"^(?:[- ]*\d){6,15}[- ]*$");
        }

        private static bool Validate(string no, bool required, string pattern)
        {
            if (string.IsNullOrEmpty(no))
            {
                // Empty input is valid only when the number is not required. A text of spaces is
                // not empty, so it fails the pattern.
                return !required;
            }
            return Regex.IsMatch(no, pattern);
        }
    }
}
