/*
 * Binds a command to row clicks of a given TableListView by chaining On, Options and RowClick.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public static class TableListViewCommandBuilderExtensions
    {
        public static OptionsCommandBuilder<T, TableListView> OnRowClick<T>(this ObjectCommandBuilder<T> builder,
            TableListView tableListView)
        {
            return builder.On(tableListView).Options(builder).RowClick();
        }
    }
}
