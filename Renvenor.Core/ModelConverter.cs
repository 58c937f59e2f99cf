using System;
using System.Globalization;

namespace Renvenor
{
    /// <summary>
    /// Dates travel as text in the date and time formats that the login asks the server for.
    /// </summary>
    public static class ModelConverter
    {
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public static string DateTimeToString(this DateTime value)
        {
            return value.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Empty or unreadable text gives DateTime.MinValue.
        /// </summary>
        public static DateTime StringToDateTime(this string value)
        {
            return value.StringToNullableDateTime() ?? DateTime.MinValue;
        }

        public static DateTime? StringToNullableDateTime(this string value)
        {
            if (DateTime.TryParseExact(value, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result)
                || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return result;
            }

            return null;
        }
    }
}
