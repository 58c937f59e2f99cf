/*
 * Converts TimeSpan values to and from hour:minute text, using a format set at construction with
 * hh:mm as the default. ConvertTo caps any span of one day or more at "24:00", because hh holds
 * only the hours component, and formats null as 00:00. ConvertFrom first tries an exact parse,
 * then falls back to splitting on a colon and reading hours and minutes leniently.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class TimeSpanToStringHHMMConverter : TypeConverter
    {
        private readonly string timeFormat = "hh\\:mm\\";

        public TimeSpanToStringHHMMConverter(string format = "hh\\:mm")
        {
            timeFormat = format;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(TimeSpan) || context.PropertyDescriptor?.PropertyType == typeof(TimeSpan?))
                return destinationType == typeof(string);

            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) =>
            context != null && (sourceType == typeof(TimeSpan) || sourceType == typeof(TimeSpan?));

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var tStr = (string)value;
            if (TimeSpan.TryParseExact(tStr, timeFormat, null, out var timeSpan))
                return timeSpan;

            // Fallback example: text without exactly one colon, such as "0930", returns zero.
            // "ab:30" gives 30 minutes, because a failed int.TryParse leaves h at 0.
            var split = tStr.Split(':');
            var time = new TimeSpan(0, 0, 0);
            if (split.Length != 2)
                return time;

            // Input of just ":" splits into two empty parts and returns zero without attempting
            // either number parse.
            if (string.IsNullOrEmpty(split[0]) && string.IsNullOrEmpty(split[1]))
                return time;

            int.TryParse(split[0], out var h);
            int.TryParse(split[1], out var m);

            return new TimeSpan(h, m, 0);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var timeSpan = (TimeSpan?)value;
            // A null span compares false under the lifted operator and skips the cap. Without the
            // cap, 1 day 2 h would print as 02:00.
            if (timeSpan >= new TimeSpan(1, 0, 0, 0))
            {
                value = new TimeSpan(1, 0, 0, 0);
                return "24:00";
            }

            return timeSpan.GetValueOrDefault().ToString(timeFormat);
        }
    }
}
