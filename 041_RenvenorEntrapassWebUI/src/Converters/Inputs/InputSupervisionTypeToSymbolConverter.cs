/*
 * Chooses an OK or remove icon for an input state. Trouble, Tamper and ShutDownTamper give the
 * remove image. Normal gives the ok image unless the model given at construction has Noneol
 * supervision. Null and other states give an empty NImage. lightImage selects the disabled variant
 * of each image.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Inputs
{
    public class InputSupervisionTypeToSymbolConverter : TypeConverter
    {
        private readonly InputStateItemModel stateModel;
        private readonly bool lightImage;

        public InputSupervisionTypeToSymbolConverter(InputStateItemModel stateModel, bool lightImage = false)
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

            if (inputState != null)
                switch (inputState.Value)
                {
                    // Supervision is not consulted for these states, so an input with Noneol
                    // supervision that is in trouble still shows the remove image.
                    case InputStateEnum.Trouble:
                    case InputStateEnum.Tamper:
                    case InputStateEnum.ShutDownTamper:
                        if (!lightImage)
                            return CResources.Image_Various_remove_normal_png;
                        return CResources.Image_Various_remove_disabled_png;

                    case InputStateEnum.Normal:
                        // This branch returns null rather than an empty NImage, so the caller
                        // receives no image object at all for a Normal input with Noneol
                        // supervision.
                        if (stateModel.Supervision != null && stateModel.Supervision.Value == InputSupervisionEnum.Noneol)
                            return null;
                        if (!lightImage)
                            return CResources.Image_Various_ok_normal_png;
                        return CResources.Image_Various_ok_disabled_png;
                }


            // Reached for a null state and for states with no case here, such as Shorted or Open.
            return new NImage();
        }
    }
}
