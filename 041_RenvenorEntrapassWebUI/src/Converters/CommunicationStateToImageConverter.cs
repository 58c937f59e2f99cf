/*
 * Picks a status image for a communication state: the OK placeholder for Ok, the failure
 * placeholder for Bad, and the default placeholder otherwise. It applies only to properties typed
 * as the enum or its nullable form, and only when the target is an image.
 */
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class CommunicationStateToImageConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            if (context != null)
            {
                if((context.PropertyDescriptor?.PropertyType == typeof(CommunicationStateEnum?) || context.PropertyDescriptor?.PropertyType == typeof(CommunicationStateEnum)))
                {
                    return destinationType == typeof(NImage);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            // A nullable cast accepts both a boxed enum value and null, so a null state falls
            // through to the default image.
            var state = (CommunicationStateEnum?)value;

            var okImage = CResources.Image_Placeholders_OK_png;
            var badImage = CResources.Image_Placeholders_Failure_png;
            var defaultImage = CResources.Image_Placeholders_Default_png;

            if (state.HasValue)
            {
                switch (state.Value)
                {
                    case CommunicationStateEnum.Ok:
                        return okImage;
                    case CommunicationStateEnum.Bad:
                        return badImage;
                }
            }

            // Reached for null and for any state other than Ok and Bad.
            return defaultImage;
        }
    }
}
