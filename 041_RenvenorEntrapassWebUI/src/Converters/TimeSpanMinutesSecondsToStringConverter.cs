/*
 * Shows a TimeSpan as minutes and seconds ("mm:ss") and reads such text back, including masked
 * input that still holds underscore placeholders. ConvertFrom first tries an exact parse of the
 * whole text. If that fails, it rebuilds the span from the minute and second parts, and either
 * part counts as 0 when it cannot be parsed.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class TimeSpanMinutesSecondsToStringConverter : TypeConverter
    {
        private readonly string timeFormat = "mm\\:ss";

        public TimeSpanMinutesSecondsToStringConverter()
        {
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {

            if (context != null)
            {
                if ((context.PropertyDescriptor?.PropertyType == typeof(TimeSpan) || context.PropertyDescriptor?.PropertyType == typeof(TimeSpan?)))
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
            int minutes = 0;
            int seconds = 0;

            var strValue = (string)value;
            // The text must contain a colon; without one, spanValues[1] does not exist and the
            // index throws.
            var spanValues = strValue.Split(':');

            // For example, ":" or "_:" leaves nothing on either side once split, which gives zero.
            if (string.IsNullOrEmpty(spanValues[0]) && string.IsNullOrEmpty(spanValues[1]))
            {
                return new TimeSpan(0, 0, 0);
            }

            // Underscores are mask placeholders, so "5_" is read as 5.
            if (!int.TryParse(spanValues[0].Replace("_", string.Empty), out minutes))
            {
                minutes = 0;
            }

            if (!int.TryParse(spanValues[1].Replace("_", string.Empty), out seconds))
            {
                seconds = 0;
            }

            // The exact format accepts only minutes and seconds from 0 to 59, so "05:30" returns
            // here, but "90:00" or "5_:3_" falls through.
            if (TimeSpan.TryParseExact(strValue, timeFormat, null, out TimeSpan timeSpan))
            {
                return timeSpan;
            }

            // Example: "90:00" gives 1:30:00, "00:75" gives 0:01:15, and "5_:3_" gives 0:05:03.
            return new TimeSpan(0, minutes, seconds);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var timeSpan = (TimeSpan?)value;
            // "mm" and "ss" show only those components, so hours are dropped: 1:05:30 prints as
            // "05:30", and null prints as "00:00".
            return timeSpan.GetValueOrDefault().ToString(timeFormat);
        }
    }
}
