/*
 * Shortcut that attaches a command to an NComboBox selected-index change by chaining On, Options
 * and SelectedIndexChanged in one call.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public static class ComboBoxCommandBuilderExtensions
	{
		public static OptionsCommandBuilder<T, NComboBox> SelectedIndexChangedOn<T>(this ObjectCommandBuilder<T> builder, NComboBox widget)
		{
			return builder.On(widget).Options(builder).SelectedIndexChanged();
		}
	}
}
