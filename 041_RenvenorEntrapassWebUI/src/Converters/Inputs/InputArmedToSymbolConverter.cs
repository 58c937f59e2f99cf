/*
 * Picks the armed status icon for a bool or bool? property. True yields one of two armed images,
 * and anything else yields an empty NImage. The lightImage flag, fixed at construction, selects
 * the inverse armed image instead of the normal one.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Inputs
{
    public class InputArmedToSymbolConverter : TypeConverter
    {
        private readonly InputStateItemModel inputStateModel;
        /// <summary>
        /// When true, ConvertTo returns the inverse armed image instead of the normal armed image.
        /// </summary>
        private readonly bool lightImage;

        public InputArmedToSymbolConverter(InputStateItemModel inputStateModel, bool lightImage = false)
        {
            this.inputStateModel = inputStateModel;
            this.lightImage = lightImage;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(bool?) || context.PropertyDescriptor?.PropertyType == typeof(bool))
                return destinationType == typeof(NImage);

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var armed = (bool?)value;
            // Null and false both fall through to an empty NImage, so an unarmed input or one with
            // an unknown state shows no symbol.
            if (armed != null && armed.Value)
            {
                if (!lightImage)
                    return CResources.Image_Devices_Status_armed_normal_small_png;
                return CResources.Image_Devices_Status_armed_inverse_small_png;
            }

            return new NImage();
        }
    }
}
