/*
 * Shortcut that attaches a command to an NListBox selection by chaining On, Options and
 * SelectionSelected in a single call.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public static class ListBoxCommandBuilderExtensions
	{
		public static OptionsCommandBuilder<T, NListBox> SelectionSelectedOn<T>(this ObjectCommandBuilder<T> builder, NListBox widget)
		{
			return builder.On(widget).Options(builder).SelectionSelected();
		}
	}
}
