/*
 * Picks a door icon from the door's open state combined with the lock, controller and wireless
 * fields of the DoorStateItemModel given to the constructor. ConvertTo first reduces these inputs
 * to two facts: whether the door counts as open, and a private ColorState of Disconnected, Normal,
 * PreAlarm or Alarm. GetImage then turns that pair into one resource image, using the wireless
 * flag and the lightImage and smallImage options. doorState is read each time ConvertTo and
 * GetImage run, not at construction, so the result follows the model's values at the moment of
 * conversion.
 */
namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    using Nevron.Nov.Graphics;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class DoorOpenStateToSymbolConverter : TypeConverter
    {
        /// <summary>
        /// Chooses between the normal and disabled variants, and the direction depends on the
        /// state. For a disconnected door, true gives the normal image. For a connected closed door
        /// under a locking state, true gives the disabled image. Alarm, PreAlarm and unlock-state
        /// images ignore it.
        /// </summary>
        private readonly bool lightImage;
        /// <summary>
        /// Selects the small variants. For wireless doors, the small variants are the lowquality
        /// resources.
        /// </summary>
        private readonly bool smallImage;
        /// <summary>
        /// Must be non-null, because ConvertTo and GetImage dereference it on every call. Its
        /// LockState, ControllerExist, ControllerFailure and Wireless fields drive the result.
        /// </summary>
        private readonly DoorStateItemModel doorState;

        public DoorOpenStateToSymbolConverter(DoorStateItemModel doorState, bool lightImage = false, bool smallImage = false)
        {
            this.doorState = doorState;
            this.lightImage = lightImage;
            this.smallImage = smallImage;
        }

        /// <summary>
        /// Accepts only OpenStateEnum or OpenStateEnum? properties converting to NImage. A null
        /// context returns false.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null &&
               (context.PropertyDescriptor?.PropertyType == typeof(OpenStateEnum?) || context.PropertyDescriptor?.PropertyType == typeof(OpenStateEnum)) &&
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
            // GetValueOrDefault turns a null open state into the enum's zero value instead of
            // returning an empty image, so a null value still yields a door icon. A missing
            // LockState is treated the same way on the next line.
            var state = ((OpenStateEnum?)value).GetValueOrDefault();
            var lockState = this.doorState.LockState.GetValueOrDefault();

            // Both start at their disconnected defaults. They change only when the controller
            // exists and reports no failure, so an absent or failed controller always returns with
            // isOpen false and Disconnected.
            bool isOpen = false;

            ColorState colorState = ColorState.Disconnected;

            // A missing ControllerExist defaults to No, which fails the test, so an unknown
            // controller presence counts as disconnected.
            if (doorState.ControllerExist.GetValueOrDefault(ControllerStateEnum.No) == ControllerStateEnum.Yes)
            {
                // A missing ControllerFailure defaults to Yes, which fails the test, so an unknown
                // failure state also counts as disconnected.
                if (doorState.ControllerFailure.GetValueOrDefault(ControllerStateEnum.Yes) == ControllerStateEnum.No)
                {
                    // Five states count as open. Every other value, including the zero value
                    // substituted for null, counts as closed.
                    if ((state == OpenStateEnum.ForcedOpen) || (state == OpenStateEnum.HardwareError) ||
                        (state == OpenStateEnum.Open) || (state == OpenStateEnum.PreAlarm) || (state == OpenStateEnum.PostAlarm))
                    {
                        isOpen = true;
                    }
                    else
                    {
                        isOpen = false;
                    }

                    // The lock state decides the colour. For example, ForcedOpen with AutoLock
                    // gives Alarm, while ForcedOpen with OneTimeAccess gives Normal because the
                    // door is expected to open.
                    switch (lockState)
                    {
                        // Under a locking state an opening is unexpected. PreAlarm gives PreAlarm,
                        // and ForcedOpen, HardwareError and PostAlarm give Alarm. Open and every
                        // closed state stay Normal.
                        case LockStateEnum.Lock:
                        case LockStateEnum.LockFirstManIn:
                            if (state == OpenStateEnum.PreAlarm)
                            {
                                colorState = ColorState.PreAlarm;
                            }
                            else if (state == OpenStateEnum.ForcedOpen || state == OpenStateEnum.HardwareError || state == OpenStateEnum.PostAlarm)
                            {
                                colorState = ColorState.Alarm;
                            }
                            else
                            {
                                colorState = ColorState.Normal;
                            }

                            break;

                        // Under an unlock state the door may open, so only HardwareError raises
                        // Alarm. ForcedOpen, PreAlarm and PostAlarm all stay Normal here.
                        case LockStateEnum.UnlockOperator:
                        case LockStateEnum.UnlockSchedule:
                        case LockStateEnum.UnlockInput:
                        case LockStateEnum.OneTimeAccess:
                        case LockStateEnum.UnlockOnAccess:
                        case LockStateEnum.UnlockDoubleSwipe:
                        case LockStateEnum.UnlockTripleSwipe:
                            if (state == OpenStateEnum.HardwareError)
                            {
                                colorState = ColorState.Alarm;
                            }
                            else
                            {
                                colorState = ColorState.Normal;
                            }

                            break;
                        // A lock state outside both lists is shown as disconnected, even though
                        // the controller is present and reports no failure.
                        default:
                            colorState = ColorState.Disconnected;
                            break;
                    }
                }
                else
                {
                    colorState = ColorState.Disconnected;
                }
            }

            // isOpen is set only on the healthy-controller path. Whenever colorState is
            // Disconnected, GetImage returns a closed-door image in every branch.
            return GetImage(isOpen, colorState);
        }

        /// <summary>
        /// Chooses first by ColorState, then by open or closed and by lock state for Normal, and
        /// last by smallImage, Wireless and lightImage. The test Wireless == true treats a null
        /// Wireless as wired.
        /// </summary>
        private NImage GetImage(bool isOpen, ColorState state)
        {
            switch (state)
            {
                // Disconnected ignores isOpen. For example, a wired door with smallImage true and
                // lightImage false gives close_disabled_small, while lightImage true gives
                // close_normal_small.
                case ColorState.Disconnected:
                    if(this.smallImage)
                    {
                        if (this.doorState.Wireless == true)
                        {
                            if (!this.lightImage)
                            {
                                return CResources.Image_Devices_door_entry_close_wifi_disabled_small_lowquality_png;
                            }

                            return CResources.Image_Devices_door_entry_close_wifi_normal_small_lowquality_png;
                        }

                        if(!this.lightImage)
                        {
                            return CResources.Image_Devices_door_entry_close_disabled_small_png;
                        }

                        return CResources.Image_Devices_door_entry_close_normal_small_png;
                    }
                    else
                    {
                        if (this.doorState.Wireless == true)
                        {
                            if (!this.lightImage)
                            {
                                return CResources.Image_Devices_door_entry_close_wifi_disabled_png;
                            }

                            return CResources.Image_Devices_door_entry_close_wifi_normal_png;
                        }

                        if(!this.lightImage)
                        {
                            return CResources.Image_Devices_door_entry_close_disabled_png;
                        }

                        return CResources.Image_Devices_door_entry_close_normal_png;
                    }
                // Re-reads doorState.LockState to tell a door opened under an unlock state from
                // one open under any other lock state.
                case ColorState.Normal:
                    if (isOpen)
                    {
                        switch (this.doorState.LockState.GetValueOrDefault())
                        {
                            // An open door under an unlock state shows the success image.
                            // lightImage is not consulted, and at the large size neither is
                            // Wireless.
                            case LockStateEnum.UnlockOperator:
                            case LockStateEnum.UnlockSchedule:
                            case LockStateEnum.UnlockInput:
                            case LockStateEnum.OneTimeAccess:
                            case LockStateEnum.UnlockOnAccess:
                            case LockStateEnum.UnlockDoubleSwipe:
                            case LockStateEnum.UnlockTripleSwipe:
                                if(this.smallImage)
                                {
                                    if (this.doorState.Wireless == true)
                                    {
                                        return CResources.Image_Devices_door_entry_open_wifi_success_small_lowquality_png;
                                    }

                                    return CResources.Image_Devices_door_entry_open_success_small_png;
                                }
                                else
                                {
                                    
                                    return CResources.Image_Devices_door_entry_open_success_png;
                                }
                            // Reached, for example, by state Open under Lock, which ConvertTo
                            // keeps Normal. The small images ignore lightImage. The large ones
                            // return open_normal when lightImage is false and open_disabled when
                            // it is true, for wired and wireless doors alike.
                            default:
                                if(this.smallImage)
                                {
                                    if (this.doorState.Wireless == true)
                                    {
                                        return CResources.Image_Devices_door_entry_open_wifi_disabled_small_lowquality_png;
                                    }

                                    return CResources.Image_Devices_door_entry_open_disabled_small_png;
                                }
                                else
                                {
                                    if (this.doorState.Wireless == true)
                                    {
                                        if (!this.lightImage)
                                        {
                                            return CResources.Image_Devices_door_entry_open_normal_png;
                                        }
                                        return CResources.Image_Devices_door_entry_open_disabled_png;
                                    }
                                    else
                                    {
                                        if(!this.lightImage)
                                        {
                                            return CResources.Image_Devices_door_entry_open_normal_png;
                                        }

                                        return CResources.Image_Devices_door_entry_open_disabled_png;
                                    }
                                }
                        }
                    }
                    else
                    {
                        // A closed door under an unlock state shows the close success image at
                        // either size, with a wireless variant whenever Wireless is true.
                        switch (this.doorState.LockState.GetValueOrDefault())
                        {
                            case LockStateEnum.UnlockOperator:
                            case LockStateEnum.UnlockSchedule:
                            case LockStateEnum.UnlockInput:
                            case LockStateEnum.OneTimeAccess:
                            case LockStateEnum.UnlockOnAccess:
                            case LockStateEnum.UnlockDoubleSwipe:
                            case LockStateEnum.UnlockTripleSwipe:

                                if (this.smallImage)
                                {
                                    if (this.doorState.Wireless == true)
                                    {
                                        return CResources.Image_Devices_door_entry_close_wifi_success_small_lowquality_png;
                                    }

                                    return CResources.Image_Devices_door_entry_close_success_small_png;
                                }
                                else
                                {
                                    if (this.doorState.Wireless == true)
                                    {
                                        return CResources.Image_Devices_door_entry_close_wifi_success_png;
                                    }

                                    return CResources.Image_Devices_door_entry_close_success_png;
                                }

                            // A closed door under a locking state returns the normal image when
                            // lightImage is false and the disabled image when it is true, the
                            // reverse of the Disconnected case. Example: a wireless door, large
                            // size, lightImage true gives close_wifi_disabled.
                            default:
                                if (this.smallImage)
                                {
                                    if (this.doorState.Wireless == true)
                                    {
                                        if (!this.lightImage)
                                        {
                                            return CResources.Image_Devices_door_entry_close_wifi_normal_small_lowquality_png;
                                        }

                                        return CResources.Image_Devices_door_entry_close_wifi_disabled_small_lowquality_png;
                                    }
                                    else
                                    {
                                        if(!this.lightImage)
                                        {
                                            return CResources.Image_Devices_door_entry_close_normal_small_png;
                                        }

                                        return CResources.Image_Devices_door_entry_close_disabled_small_png;
                                    }
                                }
                                else
                                {
                                    if (this.doorState.Wireless == true)
                                    {
                                        if (!this.lightImage)
                                        {
                                            return CResources.Image_Devices_door_entry_close_wifi_normal_png;
                                        }

                                        return CResources.Image_Devices_door_entry_close_wifi_disabled_png;
                                    }
                                    else
                                    {
                                        if (!this.lightImage)
                                        {
                                            return CResources.Image_Devices_door_entry_close_normal_png;
                                        }

                                        return CResources.Image_Devices_door_entry_close_disabled_png;
                                    }
                                }
                        }
                    }
                // PreAlarm and Alarm always use open-door images whatever isOpen is. They choose
                // only by size and Wireless, and lightImage has no effect.
                case ColorState.PreAlarm:
                    if (this.smallImage)
                    {
                        if (this.doorState.Wireless == true)
                        {
                            return CResources.Image_Devices_door_entry_open_wifi_warning_small_lowquality_png;
                        }

                        return CResources.Image_Devices_door_entry_open_warning_small_png;
                    }
                    else
                    {
                        if (this.doorState.Wireless == true)
                        {
                            return CResources.Image_Devices_door_entry_open_wifi_warning_png;
                        }

                        return CResources.Image_Devices_door_entry_open_warning_png;
                    }
                case ColorState.Alarm:
                    if (this.smallImage)
                    {
                        if (this.doorState.Wireless == true)
                        {
                            return CResources.Image_Devices_door_entry_open_wifi_error_small_lowquality_png;
                        }

                        return CResources.Image_Devices_door_entry_open_error_small_png;
                    }
                    else
                    {
                        if (this.doorState.Wireless == true)
                        {
                            return CResources.Image_Devices_door_entry_open_wifi_error_png;
                        }
                        
                        return CResources.Image_Devices_door_entry_open_error_png;
                    }
                // Covers any ColorState value outside the four named members. It returns the small
                // closed images whatever smallImage is.
                default:
                    if (this.doorState.Wireless == true)
                    {
                        if (!this.lightImage)
                        {
                            return CResources.Image_Devices_door_entry_close_wifi_disabled_small_lowquality_png;
                        }
                        return CResources.Image_Devices_door_entry_close_wifi_normal_small_lowquality_png;
                    }
                    else
                    {

                        if(!this.lightImage)
                        {
                            return CResources.Image_Devices_door_entry_close_disabled_small_png;
                        }

                        return CResources.Image_Devices_door_entry_close_normal_small_png;
                    }
            }
        }
        /// <summary>
        /// Summary of a door's condition, passed from ConvertTo to GetImage. Disconnected is the
        /// first member and so the enum's default value, the same one ConvertTo starts from.
        /// </summary>
        private enum ColorState
        {
            Disconnected,
            Normal,
            PreAlarm,
            Alarm
        }
    }
}
