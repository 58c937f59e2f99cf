/*
 * Maps a door's lock state to a small icon showing how that state was reached: first person in,
 * one-time or timed access, operator, input or schedule. For UnlockOperator it also reads
 * UnlockTempo from the DoorStateItemModel given at construction. Null and every other state return
 * an empty NImage.
 */
namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    using Nevron.Nov.Graphics;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class DoorOperationByStateToSymbolConverter : TypeConverter
    {
        /// <summary>
        /// Read only for UnlockOperator, so a null model causes no error as long as no
        /// UnlockOperator value is converted.
        /// </summary>
        private readonly DoorStateItemModel doorState;


        public DoorOperationByStateToSymbolConverter(DoorStateItemModel doorState)
        {
            this.doorState = doorState;
        }

        /// <summary>
        /// Accepts LockStateEnum or its nullable form, and only when converting to NImage. A null
        /// context or descriptor answers false.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null &&
               (context.PropertyDescriptor?.PropertyType == typeof(LockStateEnum) || context.PropertyDescriptor?.PropertyType == typeof(LockStateEnum?)) &&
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
            // Unboxing accepts a boxed LockStateEnum or null. Any other type throws
            // InvalidCastException.
            var state = (LockStateEnum?)value;

            if (state == null)
            {
                return new NImage();
            }
            else
            {
                switch (state)
                {
                    case LockStateEnum.LockFirstManIn:
                        return CResources.Image_Devices_Status_first_personin_normal_png;
                    // A one-time access and a timed operator unlock share the timer icon.
                    case LockStateEnum.OneTimeAccess:
                        return CResources.Image_Devices_Status_time_normal_small_png;
                    case LockStateEnum.UnlockOperator:
                        // An operator unlock with UnlockTempo set is a timed unlock, so it shows
                        // the timer icon instead of the operator icon.
                        if (this.doorState.UnlockTempo == true)
                        {
                            return CResources.Image_Devices_Status_time_normal_small_png;
                        }

                        // A null or false UnlockTempo falls through to the operator icon.
                        return CResources.Image_Devices_Status_by_operator_normal_small_png;
                    case LockStateEnum.UnlockInput:
                        // An unlock by input uses the input image, not a status icon.
                        return CResources.Image_Devices_input_normal_png;
                    case LockStateEnum.UnlockSchedule:
                        return CResources.Image_Devices_Status_by_schedule_normal_small_png;
                    // Lock, UnlockOnAccess, the double and triple swipe states and any other value
                    // get a new empty NImage, the same result as null.
                    default:
                        return new NImage();
                }
            }
        }

    }
}
