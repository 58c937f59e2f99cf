/*
 * Returns an ENVisibility for a KTTypes property: Collapsed for LD_COL8IO8OP controllers and
 * Visible for every other controller type.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Converters.Controllers
{
    public class ControllerTypeToFailModeVisibility : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
        {
            if (context?.PropertyDescriptor?.PropertyType == typeof(KTTypes))
            {
                if (destinationType == typeof(ENVisibility))
                {
                    return true;
                }
            }

            return false;
        }

        public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type? destinationType)
        {
            // Unboxing cast: value must be a boxed KTTypes, and a null value makes this throw.
            var controllerType = (KTTypes)value;

            if(controllerType == KTTypes.LD_COL8IO8OP)
            {
                return ENVisibility.Collapsed;
            }
            else
            {
                return ENVisibility.Visible;
            }
        }
    }
}
