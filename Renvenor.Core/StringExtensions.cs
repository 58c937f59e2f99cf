using System;
using System.Globalization;

namespace Renvenor
{
    /// <summary>
    /// Conversions of the text values that the server and the edit boxes hand over. Numbers are
    /// read with the invariant culture; text that is not a number gives null.
    /// </summary>
    public static class StringExtensions
    {
        public static int? ToNullableInt32(this string value)
        {
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : (int?)null;
        }

        public static short? ToNullableInt16(this string value)
        {
            return short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : (short?)null;
        }

        /// <summary>
        /// "1" and "True" (any case) are true; null or empty text gives null; anything else false.
        /// </summary>
        public static bool? ToNullableBoolean(this string value)
        {
            return string.IsNullOrEmpty(value) ? (bool?)null : value.ToBoolean();
        }

        public static bool ToBoolean(this string value)
        {
            return value != null && (value.Trim() == "1" || string.Equals(value.Trim(), bool.TrueString, StringComparison.OrdinalIgnoreCase));
        }

        public static bool ContainsIgnore(this string value, string part)
        {
            return value != null && part != null && value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Removes the suffix once when the text ends with it, so "DoorView" gives "Door".
        /// </summary>
        public static string TrimEnd(this string value, string suffix)
        {
            return !string.IsNullOrEmpty(suffix) && value.EndsWith(suffix, StringComparison.Ordinal)
                ? value.Substring(0, value.Length - suffix.Length)
                : value;
        }
    }
}
