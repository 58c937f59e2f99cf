/*
 * Picks one of two placeholder images from CResources based on a boolean, for properties typed
 * bool or bool?. True gives the Default2 image, and false or null gives the Default image.
 * CanConvertTo reports NImage as the only target and needs a descriptor context.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class BooleanToImageConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(bool?) || context.PropertyDescriptor?.PropertyType == typeof(bool))
                {
                    return destinationType == typeof(Nevron.Nov.Graphics.NImage);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Null is treated as false, so it shows the Default placeholder.
            if ((bool?)value ?? false)
            {
                return CResources.Image_Placeholders_Default2_png;
            }
            else
            {
                return CResources.Image_Placeholders_Default_png;
            }
        }
    }
}
