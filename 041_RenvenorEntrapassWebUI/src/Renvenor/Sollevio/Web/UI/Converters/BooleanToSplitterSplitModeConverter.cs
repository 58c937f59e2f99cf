/*
 * Chooses an ENSplitterSplitMode from a boolean for bool or bool? properties. The mode comes
 * either from a fixed pair of modes or from a function the caller supplies. Both constructors
 * leave a single function in the func field, and ConvertTo calls it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class BooleanToSplitterSplitModeConverter : TypeConverter
    {
        Func<bool, ENSplitterSplitMode> func;
        public BooleanToSplitterSplitModeConverter(ENSplitterSplitMode whenTrue = ENSplitterSplitMode.Near, ENSplitterSplitMode whenFalse = ENSplitterSplitMode.Far)
        {
            // The lambda captures the two arguments. With the defaults, true gives Near and false
            // gives Far.
            func = new Func<bool, ENSplitterSplitMode>((b) => b ? whenTrue : whenFalse);
        }

        public BooleanToSplitterSplitModeConverter(Func<bool, ENSplitterSplitMode> func)
        {
            this.func = func;
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(bool) || context.PropertyDescriptor?.PropertyType == typeof(bool?))
                {
                    return destinationType == typeof(ENSplitterSplitMode);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Null becomes false, so with the default pair a null value maps to Far.
            return func(((bool?)value) ?? false);
        }
    }
}
