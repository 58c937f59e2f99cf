/*
 * Picks a menu item's icon from its state, using the light image when the item is activated and
 * the dark image in every other state. Each instance is tied to the menu item passed to its
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class MenuItemStateToImageConverter : TypeConverter
    {
        private MenuItem item;

        public MenuItemStateToImageConverter(MenuItem item)
        {
            this.item = item;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if ((context.PropertyDescriptor?.PropertyType == typeof(MenuItemState) || context.PropertyDescriptor?.PropertyType == typeof(MenuItemState)))
                {
                    return destinationType == typeof(NImage);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The value must be a boxed MenuItemState; unboxing a null value to this non-nullable
            // enum throws.
            var state = (MenuItemState)value;

            return state == MenuItemState.Activated ? item.ImageLight : item.ImageDark;
        }
    }
}
