/*
 * Returns a deep copy of a node value, so the target never holds the source node itself; a null
 * value stays null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class NNodeDeepCloneConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Accepts destinations of type NNode or types derived from it.
            return context != null && typeof(NNode).IsAssignableFrom(destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
            {
                return null;
            }

            // A non-null value that is not an NNode makes this cast throw InvalidCastException.
            var node = (NNode)value;
            return node.DeepClone();
        }
    }
}
