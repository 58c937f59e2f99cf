using System;
using System.Globalization;

namespace Renvenor
{
    /// <summary>
    /// Turns values into the text forms that the server expects.
    /// </summary>
    public static class ValueExtensions
    {
        public static string ToStringInvariant(this object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static string ToOneZero(this bool value)
        {
            return value ? "1" : "0";
        }

        public static string ToNullableOneZero(this bool? value)
        {
            return value?.ToOneZero();
        }

        /// <summary>
        /// A duration as its whole seconds; null stays null.
        /// </summary>
        public static string ToSecondsString(this TimeSpan? value)
        {
            return value.HasValue ? ((int)value.Value.TotalSeconds).ToString(CultureInfo.InvariantCulture) : null;
        }
    }
}
