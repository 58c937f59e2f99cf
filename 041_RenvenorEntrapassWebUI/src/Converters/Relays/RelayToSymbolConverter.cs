/*
 * Picks a relay icon from a relay state, using two flags fixed at construction. smallImage selects
 * small or full-size images, and lightImage switches between the normal image and the inverse or
 * disabled one. Null and Normal both give a relay image in one of these variants, but for null the
 * light flag picks the variant opposite to the one Normal gets. Every other state gives the
 * primary relay image whatever the flags.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Relays
{
    public class RelayToSymbolConverter : TypeConverter
    {
        private readonly bool lightImage;
        private readonly bool smallImage;

        public RelayToSymbolConverter(bool lightImage = false, bool smallImage = false)
        {
            this.lightImage = lightImage;
            this.smallImage = smallImage;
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
            var relayState = (RelayStateEnum?)value;

            // Example: with smallImage true and lightImage false, null gives the inverse small
            // image while Normal gives the normal small image.
            if (relayState == null)
            {
                if (smallImage)
                {
                    if (!lightImage)
                        return CResources.Image_Devices_relay_inverse_small_png;
                    return CResources.Image_Devices_relay_normal_small_png;
                }

                if (!lightImage)
                    return CResources.Image_Devices_relay_disabled_png;
                return CResources.Image_Devices_relay_normal_png;
            }

            switch (relayState.Value)
            {
                case RelayStateEnum.Normal:
                    if (smallImage)
                    {
                        if (!lightImage)
                            return CResources.Image_Devices_relay_normal_small_png;
                        return CResources.Image_Devices_relay_inverse_small_png;
                    }

                    if (!lightImage)
                        return CResources.Image_Devices_relay_normal_png;
                    return CResources.Image_Devices_relay_disabled_png;

                // This branch catches every state other than Normal, so no relay state leads to an
                // empty image in this converter.
                default:
                    return CResources.Image_Devices_relay_primary_png;
            }
        }
    }
}
