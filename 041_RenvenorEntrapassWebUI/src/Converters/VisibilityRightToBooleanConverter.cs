/*
 * Turns a VisibilityRights property into a bool that is true only for Readwrite, so null and every
 * other right give false.
 */
using System;
using System.ComponentModel;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class VisibilityRightToBooleanConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(VisibilityRights) || context.PropertyDescriptor?.PropertyType == typeof(VisibilityRights?))
                return destinationType == typeof(bool);

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The null test comes first because unboxing null to the enum would throw
            // NullReferenceException.
            return value != null && (VisibilityRights)value == VisibilityRights.Readwrite;
        }
    }
}
