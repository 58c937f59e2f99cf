/*
 * Turns a DateTime or DateTime? property value into text, using the format string fixed at
 * construction, or DateTime's own default text when that format is empty.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class DateTimeToStringConverter : TypeConverter
    {
        private readonly string timeFormat;

        /// <summary>
        /// The default empty format makes ConvertTo call ToString() with no pattern.
        /// </summary>
        public DateTimeToStringConverter(string format = "")
        {
            timeFormat = format;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(DateTime) || context.PropertyDescriptor?.PropertyType == typeof(DateTime?))
                return destinationType == typeof(string);

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null value becomes DateTime.MinValue through GetValueOrDefault, so it prints as
            // that minimum date, not as empty text.
            var dateTime = (DateTime?)value;
            if (!timeFormat.Equals(string.Empty))
                return dateTime.GetValueOrDefault().ToString(timeFormat);
            return dateTime.GetValueOrDefault().ToString();
        }
    }
}
