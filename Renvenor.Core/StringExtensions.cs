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

        /// <summary>
        /// Unlike ToNullableInt32, text that is not a number throws.
        /// </summary>
        public static int ToInt32(this string value)
        {
            return int.Parse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        public static short ToInt16(this string value)
        {
            return short.Parse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        public static DateTime ToDateTime(this string value)
        {
            return value.StringToDateTime();
        }

        public static DateTime? ToNullableDateTime(this string value)
        {
            return value.StringToNullableDateTime();
        }

        /// <summary>
        /// A member name (any case) or its number; empty or unknown text gives null.
        /// </summary>
        public static T? ToNullableEnum<T>(this string value) where T : struct
        {
            return Enum.TryParse(value?.Trim(), true, out T result) ? result : (T?)null;
        }

        /// <summary>
        /// As ToNullableEnum, but empty or unknown text gives the enum's zero value.
        /// </summary>
        public static T ToEnum<T>(this string value) where T : struct
        {
            return value.ToNullableEnum<T>() ?? default(T);
        }

        /// <summary>
        /// Whole seconds, as a duration; text that is not a number gives null.
        /// </summary>
        public static TimeSpan? ToNullableTimeSpan(this string value)
        {
            var seconds = value.ToNullableInt32();
            return seconds.HasValue ? TimeSpan.FromSeconds(seconds.Value) : (TimeSpan?)null;
        }
    }
}
