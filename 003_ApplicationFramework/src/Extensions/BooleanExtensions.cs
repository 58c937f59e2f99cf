using System;
using System.Globalization;

namespace ApplicationFramework.Extensions
{
    public static class BooleanExtensions
    {
        /// <summary>
        /// "True" or "False", the form that StringExtensions.ToBoolean reads back.
        /// </summary>
        public static String ToCultureInvariantString(this Boolean value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null stays null.
        /// </summary>
        public static String ToCultureInvariantString(this Boolean? value)
        {
            return value.HasValue ? value.Value.ToCultureInvariantString() : null;
        }
    }
}
