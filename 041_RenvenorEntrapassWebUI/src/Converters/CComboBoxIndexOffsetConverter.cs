/*
 * Shifts integer values by one between a property and a combo box list whose first entry clears
 * the value. ConvertTo adds one to the property's index before it reaches the combo box.
 * ConvertFrom subtracts one on the way back. A combo selection of zero or null becomes null or -1,
 * depending on the source type that the latest CanConvertFrom call stored in a field.
 * CanConvertFrom must therefore run before each ConvertFrom.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    /// <summary>
    /// Used for working on combo box indexes, as combo box has 0 indexed list item used to clear the value, this converter must be used to apply one index adjustment
    /// </summary>
    public class CComboBoxIndexOffsetConverter : TypeConverter
    {
        /// <summary>
        /// Set by CanConvertFrom and read by ConvertFrom, so the result of ConvertFrom depends on
        /// the most recent CanConvertFrom call on this instance.
        /// </summary>
        private Type sourceType;

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if ((context.PropertyDescriptor?.PropertyType == typeof(int) || context.PropertyDescriptor?.PropertyType == typeof(int?)))
                {
                    return destinationType == typeof(int);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var index = (int?) value;
            // Example: a property index of 0 becomes combo position 1, 4 becomes 5, and null stays
            // null.
            return index.HasValue ? index + 1 : (int?)null;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            this.sourceType = sourceType;

            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(int))
                {
                    return (sourceType == typeof(int?) || sourceType == typeof(int));
                }
            }

            return false;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A nullable source clears to null; a plain int source gets -1, because it cannot hold
            // null.
            int? defaultValue() => sourceType == typeof(int?) ? null : new int?(-1);

            var index = (int?)value;

            // Example: combo position 3 gives 2, and 1 gives 0; a position of 0 or null falls to
            // defaultValue().
            return (index ?? 0) <= 0 ? defaultValue() : new int?(index.Value - 1);
        }
    }
}
