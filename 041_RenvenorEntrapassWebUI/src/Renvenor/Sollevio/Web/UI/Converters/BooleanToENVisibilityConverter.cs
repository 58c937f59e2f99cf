/*
 * Turns a boolean, or the result of a supplied delegate, into an ENVisibility for properties typed
 * bool or bool?. The constructors chain so each option ends up in its own field. The delegate
 * replaces the bound value, inverseBoolean flips the result, and setVisibilityToCollapsed decides
 * whether false becomes Collapsed or Hidden.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class BooleanToENVisibilityConverter : TypeConverter
    {
        /// <summary>
        /// When set, its result replaces the incoming value entirely.
        /// </summary>
        private Func<bool> customBoolean;
        private bool inverseBoolean;
        /// <summary>
        /// Defaults to true, so the parameterless constructor turns false into Collapsed.
        /// </summary>
        private bool setVisibilityToCollapsed = true;

        public BooleanToENVisibilityConverter()
        {
            this.customBoolean = null;
        }
        public BooleanToENVisibilityConverter(bool setVisibilityToCollapsed, bool inverseBoolean = false) : this()
        {
            this.setVisibilityToCollapsed = setVisibilityToCollapsed;
            this.inverseBoolean = inverseBoolean;
        }
        public BooleanToENVisibilityConverter(Func<bool> customBoolean, bool setVisibilityToCollapsed = true, bool inverseBoolean = false) : this(setVisibilityToCollapsed, inverseBoolean)
        {
            this.customBoolean = customBoolean;
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(bool) || context.PropertyDescriptor?.PropertyType == typeof(bool?))
                {
                    return destinationType == typeof(Nevron.Nov.UI.ENVisibility);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The delegate, when present, wins over value. A null from the cast or the delegate
            // becomes false on the next line.
            bool? actualValue = customBoolean != null ? customBoolean?.Invoke() : (bool?)value;
            
            var convertedValue = actualValue ?? false;
            // Inversion runs after the null default. For example, null with inverseBoolean set
            // becomes true and gives Visible.
            if(inverseBoolean)
            {
                convertedValue = !convertedValue;
            }

            if(setVisibilityToCollapsed)
                return convertedValue ? Nevron.Nov.UI.ENVisibility.Visible : Nevron.Nov.UI.ENVisibility.Collapsed;

            // Reached only when setVisibilityToCollapsed is false, so false maps to Hidden instead
            // of Collapsed.
            return convertedValue ? Nevron.Nov.UI.ENVisibility.Visible : Nevron.Nov.UI.ENVisibility.Hidden;
        }
    }
}
