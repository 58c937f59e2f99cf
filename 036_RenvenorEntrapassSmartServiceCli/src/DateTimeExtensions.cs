/*
 * Formats a DateTime as a double-quoted filter literal, either MM/dd/yyyy or MM/dd/yyyy HH:mm:ss
 * with 24-hour hours; invariant culture keeps the slash separators fixed across locales.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using System;
    using System.Globalization;

    public static class DateTimeExtensions
    {
        public static string ToDateFilterFormat(this DateTime dateTime) =>
            $"\"{dateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)}\"";

        public static string ToDateTimeFilterFormat(this DateTime dateTime) =>
            $"\"{dateTime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)}\"";
    }
}
