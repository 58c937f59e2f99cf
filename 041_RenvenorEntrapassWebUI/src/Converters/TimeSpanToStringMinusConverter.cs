/*
 * Converts TimeSpan values to and from hours:minutes:seconds text. ConvertTo writes a null span as
 * 00:00:00 and prints only the hours component, so days are dropped. ConvertFrom accepts only text
 * that matches the pattern exactly and returns null for anything else.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class TimeSpanToStringMinusConverter : TypeConverter
    {
        private const string TimeFormat = "hh\\:mm\\:ss";

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(TimeSpan) || context.PropertyDescriptor?.PropertyType == typeof(TimeSpan?))
                return destinationType == typeof(string);

            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => context != null
                                                                                               && (sourceType == typeof(TimeSpan) ||
                                                                                                   sourceType == typeof(TimeSpan?));

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // value is cast to string before parsing, and the null provider means the current
            // culture is used.
            if (TimeSpan.TryParseExact((string)value, TimeFormat, null, out var timeSpan))
                return timeSpan;
            return null;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The pattern has no sign, so minus 90 seconds prints as 00:01:30, the same as plus 90
            // seconds.
            return ((TimeSpan?)value).GetValueOrDefault().ToString(TimeFormat);
        }
    }
}
