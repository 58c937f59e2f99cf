/*
 * Returns a deep copy of the bound value for any destination type, provided a context is given.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class DeepCloneConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return context != null;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Node values are copied with their own DeepClone; all other values go through the
            // general DeepClone call.
            if (value is NNode node)
            {
                return node.DeepClone();
            }
            else
            {
                return value.DeepClone();
            }
        }
    }
}
