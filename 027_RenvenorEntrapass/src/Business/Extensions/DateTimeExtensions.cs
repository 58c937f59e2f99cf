using System;
using System.Globalization;


namespace Renvenor.Entrapass.Business.Extensions
{
    public static class DateTimeExtensions
    {
        #region Renvenor.Entrapass Service Conversion

        /// <summary>
        /// Smartlink Service does not support ISO8601 format
        /// This method allows formatting it with the custom renvenor.entrapass format.
        /// </summary>
        public static string ToStringWithCustomRenvenorFormat(this DateTime? dateTime, string defaulValue = "")
        {
            if (!dateTime.HasValue)
                return defaulValue;

            return dateTime.Value.ToStringWithCustomRenvenorFormat();
        }

        /// <summary>
        /// Smartlink Service does not support ISO8601 format
        /// This method allows formatting it with the custom renvenor.entrapass format.
        /// </summary>
        public static string ToStringWithCustomRenvenorFormat(this DateTime dateTime)
        {
            // The format has two spaces between date and time, for example "2014-03-07  09:05:00";
            // ToNullableDateTime parses the same pattern, so both must change together.
            return dateTime.ToString("yyyy-MM-dd  HH:mm:ss", CultureInfo.InvariantCulture);
        }

        #endregion

        #region Culture invariant extensions

        public static string ToStringInvariant(this DateTime? dateTime, string defaultValue = "")
        {
            if (!dateTime.HasValue)
                return defaultValue;

            return dateTime.Value.ToStringInvariant();
        }

        /// <summary>
        /// Uses the invariant culture's general format, not the service's format.
        /// </summary>
        public static string ToStringInvariant(this DateTime dateTime)
        {
            return dateTime.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
