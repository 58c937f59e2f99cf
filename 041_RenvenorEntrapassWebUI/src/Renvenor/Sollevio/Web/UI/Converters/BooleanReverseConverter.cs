/*
 * Turns a boolean into its opposite in both directions, for properties typed bool or bool?.
 * CanConvertTo and CanConvertFrom check the bound property's type through the descriptor context,
 * and both return false when no context is given. ConvertTo and ConvertFrom follow the same rule:
 * null becomes false, then the value is negated.
 */
using System;
using System.ComponentModel;
using System.Globalization;


namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class BooleanReverseConverter : TypeConverter
    {
        /// <summary>
        /// Reports bool as the only target type, and only when the context names a bool or bool?
        /// property.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(bool) || context.PropertyDescriptor?.PropertyType == typeof(bool?))
                {
                    return destinationType == typeof(bool);
                }
            }
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(bool) || context.PropertyDescriptor?.PropertyType == typeof(bool?))
                {
                    return sourceType == typeof(bool?);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null value counts as false, so null converts to true. Any value that is neither
            // bool nor null makes the cast throw.
            return !((bool?)value ?? false);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Same rule as ConvertTo, so converting twice gives back the starting value, except
            // that null comes back as false.
            return !((bool?)value ?? false);
        }
    }
}
