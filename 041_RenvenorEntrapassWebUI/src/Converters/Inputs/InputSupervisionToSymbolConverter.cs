/*
 * Maps an input state, together with the shunt source held by the InputStateItemModel given at
 * construction, to a status icon. A shunt by reader or operator overrides the state itself and
 * shows the time image. Otherwise Normal, Shorted and Open show the supervised image, and Trouble,
 * Tamper, ShutDownTamper and unlisted states show an empty NImage. lightImage selects the disabled
 * variant of each image.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Inputs
{
    public class InputSupervisionToSymbolConverter : TypeConverter
    {
        /// <summary>
        /// ShuntedBy is read from this model on every ConvertTo call, not captured at construction.
        /// </summary>
        private readonly InputStateItemModel stateModel;
        private readonly bool lightImage;

        public InputSupervisionToSymbolConverter(InputStateItemModel stateModel, bool lightImage = false)
        {
            this.stateModel = stateModel;
            this.lightImage = lightImage;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(InputStateEnum?) || context.PropertyDescriptor?.PropertyType == typeof(InputStateEnum))
                return destinationType == typeof(NImage);

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var inputState = (InputStateEnum?)value;
            // A null state returns before the shunt check, so an input that is shunted but has no
            // state still shows nothing.
            if (inputState == null)
                return new NImage();

            // A null ShuntedBy becomes the enum's zero value through GetValueOrDefault. It then
            // falls through to the state switch unless that zero value is Reader or Operator.
            switch (stateModel.ShuntedBy.GetValueOrDefault())
            {
                case InputShuntedByEnum.Reader:
                case InputShuntedByEnum.Operator:
                    if (!lightImage)
                        return CResources.Image_Devices_Status_time_normal_small_png;
                    return CResources.Image_Devices_Status_time_disabled_small_png;
            }

            switch (inputState.Value)
            {
                case InputStateEnum.Normal:
                case InputStateEnum.Shorted:
                case InputStateEnum.Open:
                    if (!lightImage)
                        return CResources.Image_Devices_Status_supervised_normal_small_png;
                    return CResources.Image_Devices_Status_supervised_disabled_small_png;

                case InputStateEnum.Trouble:
                case InputStateEnum.Tamper:
                case InputStateEnum.ShutDownTamper:
                    return new NImage();
            }

            return new NImage();
        }
    }
}
