/*
 * Turns a door's open state into a wireless door entry symbol. It combines that state with the
 * lock state and the controller presence and failure fields of the DoorStateItemModel given at
 * construction. ConvertTo first decides whether the door is drawn open and which ColorState
 * applies. GetImage then picks the resource from that pair together with the smallImage and
 * lightImage flags fixed at construction. The model is read during each conversion, so the symbol
 * follows its current fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    public class DoorWirelessOpenStateToSymbolConverter : TypeConverter
    {
        /// <summary>
        /// Severity class that GetImage maps to an image family: Disconnected and Normal use close
        /// or open images, PreAlarm uses warning images and Alarm uses error images.
        /// </summary>
        private enum ColorState
        {
            Disconnected,
            Normal,
            PreAlarm,
            Alarm,
        }

        /// <summary>
        /// Chooses between two variants of an image; which resource each setting maps to differs
        /// from one branch of GetImage to another.
        /// </summary>
        private readonly bool lightImage;
        /// <summary>
        /// When set, every named ColorState returns a small low-quality resource.
        /// </summary>
        private readonly bool smallImage;
        private readonly DoorStateItemModel doorState;

        public DoorWirelessOpenStateToSymbolConverter(DoorStateItemModel doorState, bool lightImage = false, bool smallImage = false)
            : base()
        {
            this.doorState = doorState;
            this.lightImage = lightImage;
            this.smallImage = smallImage;
        }

        public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
        {
            if (context?.PropertyDescriptor?.PropertyType == typeof(OpenStateEnum?) 
                || context?.PropertyDescriptor?.PropertyType == typeof(OpenStateEnum))
            {
                if (destinationType == typeof(NImage))
                {
                    return true;
                }
            }

            return false;
        }

        public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type? destinationType)
        {
            // A null value becomes Undefined, which later counts as closed.
            var state = (OpenStateEnum?)value ?? OpenStateEnum.Undefined;
            // A null lock state becomes the enum's default value instead of throwing.
            var lockState = doorState.LockState.GetValueOrDefault();
            
            // By default the door is closed
            bool isOpen = false;

            // Stays Disconnected, with isOpen false, unless the controller check below passes.
            ColorState colorState = ColorState.Disconnected;

            // The controller must exist and report no failure; any other combination keeps the
            // closed disconnected symbol whatever the open state is.
            if (doorState.ControllerExist == ControllerStateEnum.Yes && doorState.ControllerFailure == ControllerStateEnum.No)
            {
                // Only these five states count as open; e.g. Propped gives isOpen true and
                // Undefined gives false.
                switch (state)
                {
                    case OpenStateEnum.RelockFailure:
                    case OpenStateEnum.Forced:
                    case OpenStateEnum.Propped:
                    case OpenStateEnum.DoorOpenTooLongPreAlarm:
                    case OpenStateEnum.DoorOpenTooLongAlarm:
                        isOpen = true;
                        break;
                    default:
                        isOpen = false;
                        break;
                }

                // While locked, DoorOpenTooLongPreAlarm gives PreAlarm and RelockFailure, Forced
                // or DoorOpenTooLongAlarm give Alarm. Propped and the closed states stay Normal.
                switch (lockState)
                {
                    case LockStateEnum.Lock:
                    case LockStateEnum.LockFirstManIn:
                        if (state == OpenStateEnum.DoorOpenTooLongPreAlarm)
                        {
                            colorState = ColorState.PreAlarm;
                        }
                        else if (state == OpenStateEnum.RelockFailure ||
                                 state == OpenStateEnum.Forced ||
                                 state == OpenStateEnum.DoorOpenTooLongAlarm)
                        {
                            colorState = ColorState.Alarm;
                        }
                        else
                        {
                            colorState = ColorState.Normal;
                        }

                        break;
                    case LockStateEnum.UnlockOperator:
                    case LockStateEnum.UnlockSchedule:
                    case LockStateEnum.UnlockInput:
                    case LockStateEnum.OneTimeAccess:
                    case LockStateEnum.UnlockOnAccess:
                    case LockStateEnum.UnlockDoubleSwipe:
                    case LockStateEnum.UnlockTripleSwipe:
                        // While unlocked only Forced raises an alarm; e.g. UnlockSchedule with
                        // DoorOpenTooLongAlarm is Normal with isOpen true, so it shows the open
                        // success image.
                        if (state == OpenStateEnum.Forced)
                        {
                            colorState = ColorState.Alarm;
                        }
                        else
                        {
                            colorState = ColorState.Normal;
                        }

                        break;
                    // A lock state without a case shows the door as disconnected even when the
                    // controller is healthy; isOpen may be true, but GetImage ignores it for
                    // Disconnected.
                    default:
                        colorState = ColorState.Disconnected;
                        break;
                }
            }

            return GetImage(isOpen, colorState);
        }

        /// <summary>
        /// Every case ends in a return, so each path yields an image. The Normal branch reads
        /// doorState.LockState again to tell unlocked from locked states.
        /// </summary>
        private NImage GetImage(bool isOpen, ColorState state)
        {
            switch (state)
            {
                case ColorState.Disconnected:
                    // Here lightImage selects the normal close image and its absence the disabled
                    // one.
                    if (smallImage)
                    {
                        if (lightImage)
                        {
                            return CResources.Image_Devices_door_entry_close_wifi_normal_small_lowquality_png;
                        }
                        else
                        {
                            return CResources.Image_Devices_door_entry_close_wifi_disabled_small_lowquality_png;
                        }
                    }
                    else
                    {
                        if (lightImage)
                        {
                            return CResources.Image_Devices_door_entry_close_wifi_normal_png;
                        }
                        else
                        {
                            return CResources.Image_Devices_door_entry_close_wifi_disabled_png;
                        }
                    }
                case ColorState.Normal:
                    // An open door under an unlocking state shows a success image; any other lock
                    // state shows a disabled or normal open image.
                    if (isOpen)
                    {
                        switch (doorState.LockState.GetValueOrDefault())
                        {
                            case LockStateEnum.UnlockOperator:
                            case LockStateEnum.UnlockSchedule:
                            case LockStateEnum.UnlockInput:
                            case LockStateEnum.OneTimeAccess:
                            case LockStateEnum.UnlockOnAccess:
                            case LockStateEnum.UnlockDoubleSwipe:
                            case LockStateEnum.UnlockTripleSwipe:
                                if (smallImage)
                                {
                                    return CResources.Image_Devices_door_entry_open_wifi_success_small_lowquality_png;
                                }
                                else
                                {
                                    return CResources.Image_Devices_door_entry_open_success_png;
                                }
                            // The small variant ignores lightImage, while the large one maps
                            // lightImage to the disabled open image.
                            default:
                                if (smallImage)
                                {
                                    return CResources.Image_Devices_door_entry_open_wifi_disabled_small_lowquality_png;
                                }
                                else
                                {
                                    if (lightImage)
                                    {
                                        return CResources.Image_Devices_door_entry_open_disabled_png;
                                    }
                                    else
                                    {
                                        return CResources.Image_Devices_door_entry_open_normal_png;
                                    }
                                }
                        }
                    }
                    else
                    {
                        switch (doorState.LockState.GetValueOrDefault())
                        {
                            case LockStateEnum.UnlockOperator:
                            case LockStateEnum.UnlockSchedule:
                            case LockStateEnum.UnlockInput:
                            case LockStateEnum.OneTimeAccess:
                            case LockStateEnum.UnlockOnAccess:
                            case LockStateEnum.UnlockDoubleSwipe:
                            case LockStateEnum.UnlockTripleSwipe:
                                if (smallImage)
                                {
                                    return CResources.Image_Devices_door_entry_close_wifi_success_small_lowquality_png;
                                }
                                else
                                {
                                    return CResources.Image_Devices_door_entry_close_wifi_success_png;
                                }

                            // Here lightImage selects the disabled close image and its absence the
                            // normal one, the reverse of the Disconnected mapping.
                            default:
                                if (smallImage)
                                {
                                    if (lightImage)
                                    {
                                        return CResources.Image_Devices_door_entry_close_wifi_disabled_small_lowquality_png;
                                    }
                                    else
                                    {
                                        return CResources.Image_Devices_door_entry_close_wifi_normal_small_lowquality_png;
                                    }
                                }
                                else
                                {
                                    if (lightImage)
                                    {
                                        return CResources.Image_Devices_door_entry_close_wifi_disabled_png;
                                    }
                                    else
                                    {
                                        return CResources.Image_Devices_door_entry_close_wifi_normal_png;
                                    }
                                }
                        }
                        

                    }
                // PreAlarm and Alarm ignore isOpen and lightImage; every open state that leads to
                // them also sets isOpen.
                case ColorState.PreAlarm:
                    if (smallImage)
                    {
                        return CResources.Image_Devices_door_entry_open_wifi_warning_small_lowquality_png;
                    }
                    else
                    {
                        return CResources.Image_Devices_door_entry_open_wifi_warning_png;
                    }
                    
                case ColorState.Alarm:
                    if (smallImage)
                    {
                        return CResources.Image_Devices_door_entry_open_wifi_error_small_lowquality_png;
                    }
                    else
                    {
                        return CResources.Image_Devices_door_entry_open_wifi_error_png;
                    }
                    
                // Reached only for a ColorState outside the four names; it returns a small image
                // whatever smallImage is.
                default:
                    if (lightImage)
                    {
                        return CResources.Image_Devices_door_entry_close_wifi_normal_small_lowquality_png;
                    }
                    else
                    {
                        return CResources.Image_Devices_door_entry_close_wifi_disabled_small_lowquality_png;
                    }

            }
        }
    }

}
