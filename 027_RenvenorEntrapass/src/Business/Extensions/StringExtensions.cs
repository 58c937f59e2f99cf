using System;
using System.Globalization;

namespace Renvenor.Entrapass.Business.Extensions
{
    public static class StringExtensions
    {
        public static DateTime? ToNullableDateTime(this string dateString)
        {
            // Must use the same two-space pattern as ToStringWithCustomRenvenorFormat; a
            // mismatched string throws FormatException.
            return String.IsNullOrWhiteSpace(dateString) ? (DateTime?)null :
                    DateTime.ParseExact(dateString, "yyyy-MM-dd  HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
