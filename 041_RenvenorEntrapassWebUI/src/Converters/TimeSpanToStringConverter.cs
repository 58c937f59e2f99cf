/*
 * Formats a TimeSpan with a format chosen at construction, "hh:mm:ss" by default, and parses text
 * back. ConvertFrom tries an exact parse with that format first. Otherwise it splits the text on
 * colons as hours, minutes and seconds. Text that does not have three parts, or whose parts are
 * all empty, yields 10 seconds.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class TimeSpanToStringConverter : TypeConverter
    {
        private readonly string timeFormat = "hh\\:mm\\:ss";

        public TimeSpanToStringConverter(string format = "hh\\:mm\\:ss")
        {
            this.timeFormat = format;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {

            if (context != null)
            {
                if((context.PropertyDescriptor?.PropertyType == typeof(TimeSpan) || context.PropertyDescriptor?.PropertyType == typeof(TimeSpan?)))
                {
                    return destinationType == typeof(string);
                }
            }
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return context != null && (sourceType == typeof(TimeSpan) || sourceType == typeof(TimeSpan?));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var strValue = (string)value;

            // The custom format limits hours to 0–23 and minutes and seconds to 0–59, so
            // "25:00:00" falls through to the split below.
            if (TimeSpan.TryParseExact(strValue, timeFormat, null, out TimeSpan timeSpan))
            {
                return timeSpan;
            }

            var split = strValue.Split(':');
            var defaultValue = new TimeSpan(0, 0, 10);
            // For example, "12:30" has only two parts and gives 10 seconds, even when a different
            // format was configured.
            if (split.Length != 3)
            {
                return defaultValue;
            }

            // "::" splits into three empty parts and also gives the 10-second default.
            if (string.IsNullOrEmpty(split[0]) && string.IsNullOrEmpty(split[1]) && string.IsNullOrEmpty(split[2]))
            {
                return defaultValue;
            }

            // A failed TryParse leaves 0, so "1:__:5" gives 01:00:05, and "25:00:00" gives
            // 1.01:00:00.
            int.TryParse(split[0], out var hours);
            int.TryParse(split[1], out var minutes);
            int.TryParse(split[2], out var seconds);
            return new TimeSpan(hours, minutes, seconds);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var timeSpan = (TimeSpan?)value;
            // Null prints as zero in the chosen format, for example "00:00:00" with the default
            // format.
            return timeSpan.GetValueOrDefault().ToString(timeFormat);
        }
    }
}
