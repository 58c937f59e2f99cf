/*
 * Maps a controller failure state to a status placeholder image. CanConvertTo limits it to a
 * ControllerStateEnum or nullable ControllerStateEnum property converted to NImage, and ConvertTo
 * reads neither context nor destinationType. No maps to the OK image, Yes to the failure image and
 * Batlow to the warning image; every other outcome gets the default image.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.Web.UI.Converters.Controllers
{
    public class ControllerFailureStateToImageConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
        {
            if (context?.PropertyDescriptor?.PropertyType == typeof(ControllerStateEnum?)
                || context?.PropertyDescriptor?.PropertyType == typeof(ControllerStateEnum))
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
            var state = (ControllerStateEnum?)value;

            // All four resources are fetched on each call, though only one of them is returned.
            var imageOk = CResources.Image_Placeholders_OK_png;
            var imageFailed = CResources.Image_Placeholders_Failure_png;
            var imageWarning = CResources.Image_Placeholders_Warning_png;
            var imageDefault = CResources.Image_Placeholders_Default_png;

            if(state != null)
            {
                switch (state.Value)
                {
                    // The value answers whether the controller has failed, so No means healthy and
                    // Yes means failed.
                    case ControllerStateEnum.No:
                        return imageOk;
                    case ControllerStateEnum.Yes:
                        return imageFailed;
                    case ControllerStateEnum.Batlow:
                        return imageWarning;
                    default:
                        break;
                }
            }

            // Reached for null and for any state without a case.
            return imageDefault;

        }
    }
}
