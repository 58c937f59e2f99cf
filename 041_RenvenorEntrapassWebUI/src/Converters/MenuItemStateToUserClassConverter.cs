/*
 * Maps a menu item state to a style class name: "Menu.Activated" for an activated item and an
 * empty string for every other state.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class MenuItemStateToUserClassConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if ((context.PropertyDescriptor?.PropertyType == typeof(MenuItemState) || context.PropertyDescriptor?.PropertyType == typeof(MenuItemState)))
                {
                    return destinationType == typeof(string);
                }
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var state = (MenuItemState)value;
            // An empty string gives the item no extra class.
            return state == MenuItemState.Activated ? "Menu.Activated" : string.Empty;
        }
    }
}
