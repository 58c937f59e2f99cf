/*
 * Maps a relay state to an icon that shows what is holding the relay. Normal and null give an
 * empty NImage. The operator, schedule, input, area and event cases each get their own image. The
 * forced, locked, secured, intrusion, communication-failure, penalty and permanently-unlocked
 * states all share the alarm image. lightImage, set at construction, switches each image to its
 * disabled variant. The result is chosen from the converted value and that flag.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Relays
{
    public class RelayStateToSymbolConverter : TypeConverter
    {
        private readonly RelayStateItemModel relayState;
        /// <summary>
        /// False by default. When true, each matched case returns its disabled image instead of its
        /// normal image.
        /// </summary>
        private readonly bool lightImage;

        public RelayStateToSymbolConverter(RelayStateItemModel relayState, bool lightImage = false)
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
            var relayStates = (RelayStateEnum?)value;

            // A null state skips the switch and reaches the empty NImage at the end, which is the
            // same result as Normal.
            if (relayStates != null)
                switch (relayStates.Value)
                {
                    // Normal deliberately shows no symbol, so a relay in its resting state leaves
                    // the icon slot blank.
                    case RelayStateEnum.Normal:
                        return new NImage();
                    case RelayStateEnum.With_operator:
                        if (!lightImage)
                            return CResources.Image_Devices_Status_by_operator_normal_small_png;
                        return CResources.Image_Devices_Status_by_operator_disabled_small_png;
                    // Example: with lightImage false, a schedule-held relay gets the small
                    // by-schedule image. With lightImage true it gets the by-schedule disabled
                    // image.
                    case RelayStateEnum.With_schedule:
                        if (!lightImage)
                            return CResources.Image_Devices_Status_by_schedule_normal_small_png;
                        return CResources.Image_Devices_Status_by_schedule_disabled_png;
                    case RelayStateEnum.With_input:
                        if (!lightImage)
                            return CResources.Image_Devices_input_normal_png;

                        return CResources.Image_Devices_input_disabled_png;
                    case RelayStateEnum.With_area:
                        if (!lightImage)
                            return CResources.Image_Devices_Status_area_isopen_normal_png;
                        return CResources.Image_Devices_Status_area_isopen_disabled_png;
                    case RelayStateEnum.With_event:
                        if (!lightImage)
                            return CResources.Image_Devices_Status_by_event_normal_png;

                        return CResources.Image_Devices_Status_by_event_disabled_png;
                    // All ten of these states share the alarm image. A state named in no case
                    // falls through to the empty image.
                    case RelayStateEnum.Force_open:
                    case RelayStateEnum.Force_close:
                    case RelayStateEnum.Force_secure:
                    case RelayStateEnum.Unlocked:
                    case RelayStateEnum.Locked:
                    case RelayStateEnum.Secured:
                    case RelayStateEnum.Intrusion:
                    case RelayStateEnum.Comm_failure:
                    case RelayStateEnum.Penalty:
                    case RelayStateEnum.Perm_unlocked:
                        if (!lightImage)
                            return CResources.Image_Devices_Status_alarm_normal_png;
                        return CResources.Image_Devices_Status_alarm_disabled_png;
                }

            // Covers a null state and any state without a case, returning an empty NImage rather
            // than null.
            return new NImage();
        }
    }
}
