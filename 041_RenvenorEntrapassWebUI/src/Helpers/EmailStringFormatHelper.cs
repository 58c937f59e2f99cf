/*
 * Converts between the multi-line email list the user edits and a semicolon-separated string sent
 * to the API, removing blank lines and spaces in both directions.
 */
using System.Text.RegularExpressions;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class EmailStringFormatHelper
    {
        public static string FormatEmailTextForAPI(string emailText)
        {
            // Blank lines are dropped first so they do not become empty entries; a null input
            // makes Regex.Replace throw.
            var formattedText = Regex.Replace(emailText, @"^\s*$\n", "", RegexOptions.Multiline);
            formattedText = Regex.Replace(formattedText, "[\n\r]+", ";").Replace(" ", "");
            return formattedText;
        }

        public static string FormatEmailTextForUI(string emailText)
        {
            // Null is passed through unchanged instead of being formatted.
            if (emailText != null)
            {
                // Semicolons become newlines, so each address appears on its own line.
                emailText = Regex.Replace(emailText, ";", "\n");
                emailText = Regex.Replace(emailText, @"^\s+$[\r\n]*", "", RegexOptions.Multiline);
                emailText = Regex.Replace(emailText, "\n\n", "\n");
                emailText = emailText.Replace(" ", string.Empty).TrimEnd("\n");
            }
            return emailText;
        }
    }
}
