/*
 * Turns a nullable arm flag into a status icon. CanConvertTo accepts only bool or bool? properties
 * converted to NImage. ConvertTo maps null to an empty image, true to the armed icon and false to
 * the disarmed icon.
 */
namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Nevron.Nov.Graphics;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class DoorArmStateToSymbolConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // All three conditions must hold. A null context, a missing PropertyDescriptor (the ?.
            // then yields null) or any other destination type answers false.
            if (context != null &&
               (context.PropertyDescriptor?.PropertyType == typeof(bool?) || context.PropertyDescriptor?.PropertyType == typeof(bool)) &&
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
            // Unboxing accepts a boxed bool or null. A value of any other type throws
            // InvalidCastException.
            var isArm = (bool?)value;

            if (isArm == null)
            {
                return new NImage();
            }
            else
            {
                if (isArm.Value)
                {
                    return CResources.Image_Devices_Status_armed_normal_small_png;
                }

                return CResources.Image_Devices_Status_disarmed_normal_small_png;
            }
        }
    }
}
