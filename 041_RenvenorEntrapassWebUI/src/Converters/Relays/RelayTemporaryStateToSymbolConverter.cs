/*
 * Shows a time icon when the relay model given at construction has ActivateTempo set, and an empty
 * NImage otherwise. The converted value plays no part; the result depends only on that model flag
 * and on lightImage, which selects the disabled time image.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Relays
{
    public class RelayTemporaryStateToSymbolConverter : TypeConverter
    {
        /// <summary>
        /// ActivateTempo is read from this model on every conversion, not captured at construction.
        /// </summary>
        private readonly RelayStateItemModel relayState;
        private readonly bool lightImage;

        public RelayTemporaryStateToSymbolConverter(RelayStateItemModel relayState, bool lightImage = false)
        {
            this.relayState = relayState;
            this.lightImage = lightImage;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(RelayStateEnum?) || context.PropertyDescriptor?.PropertyType == typeof(RelayStateEnum))
                return destinationType == typeof(NImage);

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Because value is never read, even a null state yields the time image while
            // ActivateTempo is true.
            if (relayState.ActivateTempo)
            {
                if (!lightImage)
                    return CResources.Image_Devices_Status_time_normal_small_png;
                return CResources.Image_Devices_Status_time_disabled_png;
            }

            return new NImage();
        }
    }
}
