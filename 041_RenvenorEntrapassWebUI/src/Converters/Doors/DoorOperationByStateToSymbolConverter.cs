namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    using Nevron.Nov.Graphics;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// Shows why a door is unlocked (first person in, timed, operator, schedule, bypass) as a small
    /// icon; other lock states give an empty image.
    /// </summary>
    public class DoorOperationByStateToSymbolConverter : TypeConverter
    {
        private readonly DoorStateItemModel doorState;


        public DoorOperationByStateToSymbolConverter(DoorStateItemModel doorState)
        {
            this.doorState = doorState;
        }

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
            var state = (LockStateEnum?)value;

            if (state == null)
            {
                return new NImage();
            }
            else
            {
                switch (state)
                {
                    case LockStateEnum.FirstPersonIn:
                        return CResources.Image_Devices_Status_first_personin_normal_png;
                    // Timed unlock and paging unlock share the timer icon.
                    case LockStateEnum.UnlockTemporary:
                        return CResources.Image_Devices_Status_time_normal_small_png;
                    case LockStateEnum.Open:
                        // An Open lock with UnlockTempo set is a timed unlock, so it shows the
                        // timer icon instead of the operator icon.
                        if (this.doorState.UnlockTempo == true)
                        {
                            return CResources.Image_Devices_Status_time_normal_small_png;
                        }

                        return CResources.Image_Devices_Status_by_operator_normal_small_png;
                    case LockStateEnum.UnlockInBypassAPB:
                        // Bypass uses the input image, not a status icon.
                        return CResources.Image_Devices_input_normal_png;
                    case LockStateEnum.PagingUnlock:
                        return CResources.Image_Devices_Status_time_normal_small_png;
                    case LockStateEnum.OverrideByOperationSchedule:
                        return CResources.Image_Devices_Status_by_schedule_normal_small_png;
                    default:
                        return new NImage();
                }
            }
        }

    }
}
