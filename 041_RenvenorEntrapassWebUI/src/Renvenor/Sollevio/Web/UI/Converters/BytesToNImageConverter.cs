/*
 * Builds a Nevron NImage from raw bytes, only for properties typed byte[]. CanConvertTo rejects
 * every other property type and a missing context.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class BytesToNImageConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(byte[]))
                {
                    return destinationType == typeof(NImage);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A value that is not a byte array makes the cast throw. Reading the image bytes is
            // left to NImage.FromBytes.
            return NImage.FromBytes((byte[])value);
        }
    }
}
