/*
 * Shortcut that attaches a command to an NMenuItem click by chaining On, Options and the menu-item
 * Click overload in one call.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public static class MenuItemCommandBuilderExtensions
	{
        public static OptionsCommandBuilder<T, NMenuItem> ClickOn<T>(this ObjectCommandBuilder<T> builder, NMenuItem widget)
        {
            return builder.On(widget).Options(builder).Click();
        }
    }
}
