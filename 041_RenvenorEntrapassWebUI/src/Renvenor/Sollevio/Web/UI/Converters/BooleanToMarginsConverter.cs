/*
 * Hands the choice of NMargins for a boolean to a function supplied at construction, so each
 * instance decides its own margins. CanConvertTo allows only NMargins targets, only for bool or
 * bool? properties, and only with a context.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class BooleanToMarginsConverter : TypeConverter
    {
        /// <summary>
        /// Set only by the constructor. This class has no parameterless constructor, so every
        /// instance is given one.
        /// </summary>
        Func<bool, NMargins> predicate;
        public BooleanToMarginsConverter(Func<bool, NMargins> predicate)
        {
            this.predicate = predicate;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(bool) || context.PropertyDescriptor?.PropertyType == typeof(bool?))
                {
                    return destinationType == typeof(NMargins);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {

            // Null becomes false before the function sees it, so the function always receives a
            // plain bool.
            return predicate.Invoke((bool?)value ?? false);
        }
    }
}
