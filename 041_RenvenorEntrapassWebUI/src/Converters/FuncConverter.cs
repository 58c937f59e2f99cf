/*
 * Ignores the bound value and returns whatever the supplied function yields, calling it anew on
 * each conversion.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class FuncConverter<T> : TypeConverter
    {
        private Func<T> func;

        public FuncConverter(Func<T> func) {
            this.func = func;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Accepts destinations of type T or types derived from T.
            return context != null && typeof(T).IsAssignableFrom(destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return func();
        }
    }
}
