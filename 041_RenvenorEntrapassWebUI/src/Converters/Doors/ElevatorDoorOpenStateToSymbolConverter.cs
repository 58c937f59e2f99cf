/*
 * Chooses an elevator open or closed symbol from the open state being converted and the lock state
 * in the DoorStateItemModel passed at construction. ConvertTo counts the door as connected only
 * when both values are non-null, then sets isOpen from the open state. GetImage maps that pair and
 * the lightImage flag to a resource. Only whether a lock state is present matters; its value never
 * changes the image.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    public class ElevatorDoorOpenStateToSymbolConverter : TypeConverter
    {
        private enum ColorState
        {
            Disconnected,
            Normal,
        }

        private readonly bool lightImage;
        private readonly DoorStateItemModel doorState;

        public ElevatorDoorOpenStateToSymbolConverter(DoorStateItemModel doorState, bool lightImage = false)
            : base()
        {
            this.doorState = doorState;
            this.lightImage = lightImage;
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
            var openState = (OpenStateEnum?)value;
            var lockState = doorState.LockState;
            bool isOpen = false;

            // Assigned on both branches below, so every path reaches GetImage with a value.
            ColorState colorState;

            // If either value is null, the result is Disconnected and closed; e.g. Forced with no
            // lock state still shows the closed disconnected image.
            if (openState != null && lockState != null)
            {
                colorState = ColorState.Normal;

                // Undefined has its own case but gives the same result as default; only the five
                // alarm-like states open the door.
                switch (openState)
                {
                    case OpenStateEnum.Undefined:
                        isOpen = false;
                        break;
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
            }
            else
            {
                colorState = ColorState.Disconnected;
                isOpen = false;
            }

            return GetImage(isOpen, colorState);
        }

        private NImage GetImage(bool isOpen, ColorState state)
        {
            switch (state)
            {
                case ColorState.Disconnected:
                    // Here lightImage selects close_normal, while in the Normal branch it selects
                    // close_disabled, so the flag maps the two branches in opposite directions.
                    if (lightImage)
                    {
                        return CResources.Image_Devices_elevator_close_normal_png;
                    }
                    else
                    {
                        return CResources.Image_Devices_elevator_close_disabled_png;
                    }

                case ColorState.Normal:
                    if (isOpen)
                    {
                        // An open elevator shows open_disabled when lightImage is set and
                        // open_normal otherwise.
                        if (lightImage)
                        {
                            return CResources.Image_Devices_elevator_open_disabled_png;
                        }
                        else
                        {
                            return CResources.Image_Devices_elevator_open_normal_png;
                        }
                    }
                    else
                    {
                        if (lightImage)
                        {
                            return CResources.Image_Devices_elevator_close_disabled_png;
                        }
                        else
                        {
                            return CResources.Image_Devices_elevator_close_normal_png;
                        }
                    }

                // Reached only for a ColorState outside the two names; it returns the same images
                // as Disconnected.
                default:
                    if (lightImage)
                    {
                        return CResources.Image_Devices_elevator_close_normal_png;
                    }
                    else
                    {
                        return CResources.Image_Devices_elevator_close_disabled_png;
                    }

            }
        }
    }

}
