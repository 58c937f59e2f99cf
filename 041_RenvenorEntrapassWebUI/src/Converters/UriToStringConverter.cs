/*
 * Converts Uri properties to their absolute text and converts text back to a Uri. ConvertTo
 * returns null for a null Uri. ConvertFrom accepts relative or absolute strings and returns null
 * when Uri.TryCreate rejects the text.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class UriToStringConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(Uri))
                return destinationType == typeof(string);

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // AbsoluteUri throws InvalidOperationException for a relative Uri, such as the one
            // ConvertFrom produces from "/page".
            return ((Uri)value)?.AbsoluteUri;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (context == null)
                return false;

            if (sourceType == typeof(Uri))
            {
                return true;
            }

            return false;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // RelativeOrAbsolute lets a bare path succeed here as a relative Uri instead of
            // failing.
            bool success = Uri.TryCreate((string)value, UriKind.RelativeOrAbsolute, out var result);

            if (!success)
            {
                return null;
            }

            return result;
        }
    }
}
