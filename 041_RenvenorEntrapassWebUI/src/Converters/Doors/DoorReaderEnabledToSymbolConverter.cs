/*
 * Turns a nullable reader flag into a reader status icon, and lightImage chooses between the
 * normal and disabled variant of each icon. Null gives an empty NImage.
 */
namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    using Nevron.Nov.Graphics;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class DoorReaderEnabledToSymbolConverter : TypeConverter
    {
        /// <summary>
        /// When false, both branches below return the normal variant. When true, both return the
        /// disabled variant.
        /// </summary>
        private readonly bool lightImage;

        public DoorReaderEnabledToSymbolConverter(bool lightImage = false)
        {
            this.lightImage = lightImage;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Same acceptance rule as the arm converter: a bool or bool? property converting to
            // NImage. A null context answers false.
            if (context != null &&
               (context.PropertyDescriptor?.PropertyType == typeof(bool?) || context.PropertyDescriptor?.PropertyType == typeof(bool)) &&
                destinationType == typeof(NImage))
            {
                return true;
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context,
                                         CultureInfo culture,
                                         object value,
                                         Type destinationType)
        {
            // Unboxing accepts a boxed bool or null. Any other type throws InvalidCastException.
            var isEnable = (bool?)value;

            if (isEnable == null)
            {
                return new NImage();
            }
            else
            {
                if (isEnable.Value)
                {
                    if (!this.lightImage)
                    {
                        return CResources.Image_Devices_Status_reader_disabled_normal_small_png;
                    }
                    return CResources.Image_Devices_Status_reader_disabled_disabled_small_png;
                }

                if(!this.lightImage)
                {
                    return CResources.Image_Devices_Status_reader_enabled_normal_small_png;
                }
                return CResources.Image_Devices_Status_reader_enabled_disabled_small_png;
            }
        }
    }
}
