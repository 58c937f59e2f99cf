/*
 * Maps an OverlayEnum value to one overlay image from the Various resources. The mapped members
 * are state not set, three battery levels, must update and RecentlyPunched. Null and any other
 * member yield a new empty NImage, so the result is never null.
 */
namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    using Nevron.Nov.Graphics;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class DoorOverlayByStateToSymbolConverter : TypeConverter
    {

        private readonly DoorStateItemModel doorState;

        public DoorOverlayByStateToSymbolConverter(DoorStateItemModel doorState)
        {
            this.doorState = doorState;
        }
        /// <summary>
        /// Accepts OverlayEnum or OverlayEnum? properties, and only when converting to NImage. A
        /// null context or a missing PropertyDescriptor answers false.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null &&
               (context.PropertyDescriptor?.PropertyType == typeof(OverlayEnum) || context.PropertyDescriptor?.PropertyType == typeof(OverlayEnum?)) &&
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
            // Unboxing accepts a boxed OverlayEnum or null. A value of any other type throws
            // InvalidCastException before any image is chosen.
            var state = (OverlayEnum?)value;

            if (state == null)
            {
                return new NImage();
            }
            else
            {
                // Each of the six listed members has its own resource. The default branch returns
                // an empty NImage exactly like the null branch, so an unmapped member and a
                // missing value look the same.
                switch (state)
                {
                    case OverlayEnum.StateNotSet:
                        return CResources.Image_Various_salto_state_not_set_png;
                    case OverlayEnum.BatteryFull:
                        return CResources.Image_Various_salto_battery_full_png;
                    case OverlayEnum.BatteryMedium:
                        return CResources.Image_Various_salto_battery_medium_png;
                    case OverlayEnum.BatteryLow:
                        return CResources.Image_Various_salto_batter_low_png;
                    case OverlayEnum.MustUpdate:
                        return CResources.Image_Various_salto_must_update_png;
                    case OverlayEnum.RecentlyPunched:
                        return CResources.Image_Various_salto_application_not_connected_png;
                    default:
                        return new NImage();
                }
            }
        }
    }
}
