/*
 * Converts between the OnOffStates enum and a bool. ConvertTo gives true only for On, and
 * ConvertFrom turns true into On and false into Off.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class OnOffStatesToBooleanConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(OnOffStates) || context.PropertyDescriptor?.PropertyType == typeof(OnOffStates?))
                {
                    return destinationType == typeof(bool);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // GetValueOrDefault turns null into the enum's default value, so null gives true only
            // if that default is On.
            return ((OnOffStates?)value).GetValueOrDefault() == OnOffStates.On;
        }

        // Reverse.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return context != null && (sourceType == typeof(OnOffStates) || sourceType == typeof(OnOffStates?));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Expects a boxed bool: true gives On and false gives Off.
            return (bool)value ? OnOffStates.On : OnOffStates.Off;
        }
    }
}
