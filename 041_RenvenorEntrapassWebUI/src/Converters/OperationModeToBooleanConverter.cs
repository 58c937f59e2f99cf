/*
 * Converts between operation modes and a bool. ConvertTo gives true only for Auto, and ConvertFrom
 * turns true into Auto and false into Silent. The reverse direction knows only these two modes, so
 * a round trip moves any other mode to Silent.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class OperationModeToBooleanConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(OperationModes) || context.PropertyDescriptor?.PropertyType == typeof(OperationModes?))
                {
                    return destinationType == typeof(bool);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // GetValueOrDefault turns a null value into the enum's default value before the
            // switch, so null is treated like that default mode.
            switch (((OperationModes?)value).GetValueOrDefault())
            {
                case OperationModes.Auto:
                    return true;
                case OperationModes.Silent:
                    return false;
                default:
                    // Modes other than Auto and Silent are not Auto, so they give false and
                    // a bound bool property always receives a bool.
                    return false;
            }
        }

        // Reverse.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return context != null && (sourceType == typeof(OperationModes) || sourceType == typeof(OperationModes?));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Example: a mode other than Auto converts to false and then comes back as Silent, not
            // as its original value.
            if ((bool)value)
            {
                return OperationModes.Auto;
            }
            return OperationModes.Silent;
        }
    }
}
