/*
 * Renders a TimeSpan as readable elapsed text such as "2 hrs 5 mins", built from the Hours and
 * Minutes components only. Days and seconds are left out, and a null span counts as zero.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class TimeSpanToStringTimeElapsedConverter : TypeConverter
    {
        private readonly string timeFormat = "hh\\:mm\\";

        public TimeSpanToStringTimeElapsedConverter(string format = "hh\\:mm")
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

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var elapsed = (TimeSpan?)value;
            var text = string.Empty;

            var hours = elapsed.GetValueOrDefault().Hours;
            // Hours appear only when positive and take the singular "hr" for exactly 1. For
            // example, 1 h 0 min gives "1 hr 0 min".
            if (hours > 0)
            {
                text += hours.ToString();
                text += hours == 1 ? " hr" : " hrs";
            }

            var minutes = elapsed.GetValueOrDefault().Minutes;
            // A minutes value of zero still prints, so a 40-second span gives " 0 min" with a
            // leading space. Negative spans have negative Minutes and skip this part.
            if (minutes >= 0)
            {
                text += " ";
                text += minutes.ToString();
                text += minutes <= 1 ? " min" : " mins";
            }

            return text;
        }
    }
}
