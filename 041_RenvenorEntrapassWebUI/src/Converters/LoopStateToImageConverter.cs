/*
 * Picks a status image for a loop state: OK for Ok, warning for Warning, failure for both Failure
 * and AlarmTriggered, and the default placeholder otherwise. It applies only to properties typed
 * as the enum or its nullable form, and only when the target is an image.
 */
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class LoopStateToImageConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            if (context != null)
            {
                if ((context.PropertyDescriptor?.PropertyType == typeof(LoopStateEnum?) || context.PropertyDescriptor?.PropertyType == typeof(LoopStateEnum)))
                {
                    return destinationType == typeof(NImage);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            // The nullable cast lets a null value through without error, and a null value then
            // gets the default image.
            LoopStateEnum? state = (LoopStateEnum?)value;

            var okImage = CResources.Image_Placeholders_OK_png;
            var badImage = CResources.Image_Placeholders_Failure_png;
            var warningImage = CResources.Image_Placeholders_Warning_png;
            var defaultImage = CResources.Image_Placeholders_Default_png;

            if (state.HasValue)
            {
                switch (state.Value)
                {
                    case LoopStateEnum.Ok:
                        return okImage;
                    case LoopStateEnum.Warning:
                        return warningImage;
                    case LoopStateEnum.Failure:
                    // An alarm shares the failure image, so the two states look the same.
                    case LoopStateEnum.AlarmTriggered:
                        return badImage;
                }
            }

            // Reached for null and for any state not listed in the switch.
            return defaultImage;
        }
    }
}
