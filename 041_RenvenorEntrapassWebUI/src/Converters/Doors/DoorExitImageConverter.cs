/*
 * Picks the exit door graphic from the door configuration view model supplied at construction.
 * ConvertTo ignores the value being converted and reads three flags from the view model at call
 * time: exit reader, door contact and REX contact. These eight combinations select among eight
 * images. CanConvertTo allows only a Boolean property converted to NImage.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    public class DoorExitImageConverter : TypeConverter
    {
        /// <summary>
        /// Only assigned in the constructor; its flags are read fresh on every conversion.
        /// </summary>
        private IDoorConfiguration viewModel;

        public DoorExitImageConverter(IDoorConfiguration viewModel)
        {
            this.viewModel = viewModel;
        }

        public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
        {
            if (context?.PropertyDescriptor?.PropertyType == typeof(Boolean))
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
            // The exit reader flag splits the images into enabled and disabled sets; each flag
            // counts as on only when it equals true.
            if (this.viewModel.IsExitReaderEnabled == true)
            {
                // Both contacts are tested before either one alone, so the combined image wins;
                // e.g. reader on, door contact on and REX off gives the door contact image.
                if (this.viewModel.IsDoorContactEnabled == true && this.viewModel.IsRexContactEnabled == true)
                {
                    return CResources.Image_DoorGraphics_Exit_enabled_door_contact_REX_png;
                }
                else if (this.viewModel.IsRexContactEnabled == true)
                {
                    return CResources.Image_DoorGraphics_Exit_enabled_REX_png;
                }
                else if(this.viewModel.IsDoorContactEnabled == true)
                {
                    return CResources.Image_DoorGraphics_Exit_enabled_door_contact_png;
                }
                else
                {
                    return CResources.Image_DoorGraphics_Exit_enabled_png;
                }
            }
            else
            {
                // Same contact order as the enabled set, using the disabled images; with all three
                // flags off the plain disabled image is returned.
                if (this.viewModel.IsDoorContactEnabled == true && this.viewModel.IsRexContactEnabled == true)
                {
                    return CResources.Image_DoorGraphics_Exit_disabled_door_contact_REX_png;
                }
                else if (this.viewModel.IsRexContactEnabled == true)
                {
                    return CResources.Image_DoorGraphics_Exit_disabled_REX_png;
                }
                else if (this.viewModel.IsDoorContactEnabled == true)
                {
                    return CResources.Image_DoorGraphics_Exit_disabled_door_contact_png;
                }
                else
                {
                    return CResources.Image_DoorGraphics_Exit_disabled_png;
                }
            }
            
        }
    }
}
