/*
 * Converts TimeSpan values to and from minutes:seconds:hundredths text, for example 01:05:25 for
 * one minute, five seconds and a quarter second. ConvertTo writes a null span as 00:00:00 through
 * GetValueOrDefault. ConvertFrom parses only this exact pattern and returns null for text that
 * does not match.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class TimeSpanToStringCsConverter : TypeConverter
    {
        /// <summary>
        /// The escaped colons are literal separators. mm, ss and ff take only those components, so
        /// hours and days are dropped: 1 h 2 min prints as 02:00:00.
        /// </summary>
        private const string TIMEFORMAT = "mm\\:ss\\:ff";

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(TimeSpan) || context.PropertyDescriptor?.PropertyType == typeof(TimeSpan?))
                return destinationType == typeof(string);

            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => context != null
                                                                                               && (sourceType == typeof(TimeSpan?) ||
                                                                                                   sourceType == typeof(TimeSpan));

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // value is cast to string here, and TryParseExact is given a null provider, so parsing
            // follows the current culture.
            if (TimeSpan.TryParseExact((string)value, TIMEFORMAT, null, out var timeSpan))
                return timeSpan;
            return null;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return ((TimeSpan?)value).GetValueOrDefault().ToString(TIMEFORMAT);
        }
    }
}
