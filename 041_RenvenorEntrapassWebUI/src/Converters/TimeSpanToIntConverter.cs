/*
 * Shows an int property holding a number of seconds as "hh:mm:ss" text.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class TimeSpanToIntConverter : TypeConverter
    {
        private const string TIMEFORMAT = "hh\\:mm\\:ss";

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {

            if (context != null)
            {
                if ((context.PropertyDescriptor?.PropertyType == typeof(int) || context.PropertyDescriptor?.PropertyType == typeof(int?)))
                {
                    return destinationType == typeof(string);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Declared for int properties; an int value is read as a number of seconds.
            var timeSpan = value is int seconds ? TimeSpan.FromSeconds(seconds) : (TimeSpan?)value;
            // Example: 3725 seconds is "01:02:05". "hh" shows only the hours component, so 90061
            // seconds (1 day, 1:01:01) prints as "01:01:01", and null prints as "00:00:00".
            return timeSpan.GetValueOrDefault().ToString(TIMEFORMAT);
        }
    }
}
