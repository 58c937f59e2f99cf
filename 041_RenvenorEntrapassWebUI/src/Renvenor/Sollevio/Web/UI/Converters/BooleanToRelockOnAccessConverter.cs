/*
 * Inverts a boolean in both directions for properties typed bool or bool?. ConvertTo and
 * ConvertFrom share one rule: null becomes false, then the value is negated. So a bound true reads
 * as false, and a written false is stored as true. Both capability checks return false without a
 * descriptor context.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class BooleanToRelockOnAccessConverter : TypeConverter
    {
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

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Null counts as false and therefore converts to true.
            return !((bool?)value ?? false);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(bool) || context.PropertyDescriptor?.PropertyType == typeof(bool?))
                {
                    // Only the nullable type is accepted here, so asking with typeof(bool) as the
                    // source type returns false.
                    return sourceType == typeof(bool?);
                }
            }
            return false;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return !((bool?)value ?? false);
        }
    }
}
