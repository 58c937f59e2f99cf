/*
 * Picks an input device icon from the input's state and the InputStateItemModel given to the
 * constructor. The checks run in order. A null state shows an idle icon. Next, the model's Tamper
 * or Trouble flags override the state with an error icon. Only then does the state choose the
 * normal, error or primary images. Each result has a wired and a wireless variant chosen by
 * Wireless, and lightImage picks the normal or disabled variant where both exist.
 */
namespace Renvenor.Entrapass.Web.UI.Converters.Inputs
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Nevron.Nov.Graphics;
    using Renvenor.Entrapass.Web.UI.Resources;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

    public class InputToSymbolConverter : TypeConverter
    {
        /// <summary>
        /// Flips direction with the state. For a null state, true gives the normal image. For
        /// Normal, Reset and unlisted states, true gives the disabled image.
        /// </summary>
        private readonly bool lightImage;
        /// <summary>
        /// Must be non-null, because every path through ConvertTo reads Wireless, Tamper or Trouble
        /// from it.
        /// </summary>
        private readonly InputStateItemModel inputState;

        public InputToSymbolConverter(InputStateItemModel inputState, bool lightImage = false)
        {
            this.inputState = inputState;
            this.lightImage = lightImage;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null &&
               (context.PropertyDescriptor?.PropertyType == typeof(InputStateEnum?) || context.PropertyDescriptor?.PropertyType == typeof(InputStateEnum)) &&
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
            // A null value passes through as null, while a boxed value of another type throws
            // InvalidCastException.
            var state = (InputStateEnum?)value;

            if (state == null)
            {
                // Example for a null state: a wireless input with lightImage false gives
                // input_wifi_disabled, and a wired input with lightImage true gives input_normal.
                if (this.inputState.Wireless == true)
                {
                    if (!this.lightImage)
                    {
                        return CResources.Image_Devices_input_wifi_disabled_png;
                    }

                    return CResources.Image_Devices_input_wifi_normal_png;
                }

                if(!this.lightImage)
                {
                    return CResources.Image_Devices_input_disabled_png;
                }

                return CResources.Image_Devices_input_normal_png;
            }
            else
            {
                // The model's flags take priority over the value. A Tamper flag of true with state
                // Active still shows the error image, not primary. Null flags count as false.
                if(this.inputState.Tamper == true || this.inputState.Trouble == true)
                {
                    if(this.inputState.Wireless == true)
                    {
                        return CResources.Image_Devices_input_wifi_error_png;
                    }

                    return CResources.Image_Devices_input_error_png;
                }
                else
                {
                    switch (state)
                    {
                        case InputStateEnum.Reset:
                        case InputStateEnum.Normal:
                            if (this.inputState.Wireless == true)
                            {
                                if (!this.lightImage)
                                {
                                    return CResources.Image_Devices_input_wifi_normal_png;
                                }

                                return CResources.Image_Devices_input_wifi_disabled_png;
                            }

                            if(!this.lightImage)
                            {
                                return CResources.Image_Devices_input_normal_png;

                            }
                            return CResources.Image_Devices_input_disabled_png;
                        // Also gives the error image when the value is Tamper or Trouble while the
                        // model's flags are false or null.
                        case InputStateEnum.Tamper:
                        case InputStateEnum.Trouble:
                            if (this.inputState.Wireless == true)
                            {
                                return CResources.Image_Devices_input_wifi_error_png;
                            }

                            return CResources.Image_Devices_input_error_png;
                        // Shunt and Active share the primary image and ignore lightImage.
                        case InputStateEnum.Shunt:
                        case InputStateEnum.Active:
                            if (this.inputState.Wireless == true)
                            {
                                return CResources.Image_Devices_input_wifi_primary_png;
                            }

                            return CResources.Image_Devices_input_primary_png;
                        // Any other member falls back to the same images as Normal and Reset.
                        default:
                            if (this.inputState.Wireless == true)
                            {
                                if (!this.lightImage)
                                {
                                    return CResources.Image_Devices_input_wifi_normal_png;
                                }
                                return CResources.Image_Devices_input_wifi_disabled_png;
                            }

                            if(!this.lightImage)
                            {
                                return CResources.Image_Devices_input_normal_png;
                            }

                            return CResources.Image_Devices_input_disabled_png;
                    }
                }
            }
        }
    }
}
