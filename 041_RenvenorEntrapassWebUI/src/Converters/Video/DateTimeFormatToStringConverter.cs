/*
 * Formats DateTime values as text using a pattern chosen at construction, which defaults to
 * month/day/year with 24-hour time. A null value, or a value that is not a DateTime, returns null
 * instead of a string.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Video
{
    public class DateTimeFormatToStringConverter : TypeConverter
    {
        private string format;

        public DateTimeFormatToStringConverter(string format = null)
        {
            this.format = format;
            // Only a null argument triggers the default pattern; any other string, as passed, is
            // kept as the format.
            if (format == null)
                this.format = "MM/dd/yyyy HH:mm:ss";
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(DateTime?) || context.PropertyDescriptor?.PropertyType == typeof(DateTime))
                return destinationType == typeof(string);

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var dateProperty = value as DateTime?;
            if (dateProperty.HasValue)
            {
                // ToString(format) uses the current thread culture, not the culture argument, so
                // the '/' in the default pattern becomes that culture's date separator.
                return dateProperty.GetValueOrDefault().ToString(format);
            }

            return null;
        }
    }
}
