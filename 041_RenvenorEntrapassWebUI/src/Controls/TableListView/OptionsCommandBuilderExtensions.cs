/*
 * Adds a RowClick option that makes a command fire when a row of the TableListView is clicked.
 */
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public static class OptionsCommandBuilderExtensions
    {
        public static OptionsCommandBuilder<T, TableListView> RowClick<T>(this OptionsCommandBuilder<T, TableListView> options)
        {
            // Options.Model.Control must be a TableListView; the cast throws otherwise.
            options.DestinationBuilder.Model.ControlEvent = new TableListViewRowClickEvent(options.Model, (TableListView)options.Model.Control);
            return options;
        }
    }
}
