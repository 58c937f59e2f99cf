using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    /// <summary>
    /// Shows an element only when the rights equal Enable; any other value, including null,
    /// collapses it.
    /// </summary>
    public class AccessSimpleRightsToENVisibilityConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                // Applies only when the bound property is AccessSimpleRights or its nullable form,
                // and only toward ENVisibility.
                if (context.PropertyDescriptor?.PropertyType == typeof(AccessSimpleRights) || context.PropertyDescriptor?.PropertyType == typeof(AccessSimpleRights?))
                {
                    return destinationType == typeof(Nevron.Nov.UI.ENVisibility);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Null falls back to 0, which is then compared against Enable.
            return ((AccessSimpleRights?)value ?? 0) == AccessSimpleRights.Enable ? Nevron.Nov.UI.ENVisibility.Visible : Nevron.Nov.UI.ENVisibility.Collapsed;
        }
    }
}
