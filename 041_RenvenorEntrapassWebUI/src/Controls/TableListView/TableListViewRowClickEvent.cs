/*
 * Runs the command model's event whenever the given TableListView raises RowClick, ignoring which
 * row was clicked, and unsubscribes on disposal.
 */
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class TableListViewRowClickEvent : CommandEvent
    {
        private readonly TableListView tableListView;

        public TableListViewRowClickEvent(CommandModel model, TableListView tableListView)
            : base(model)
        {
            this.tableListView = tableListView;
            tableListView.RowClick += Widget_RowClick;
        }

        private void Widget_RowClick(object sender, object e)
        {
            // The click arguments are dropped, and ExecuteEvent receives null.
            ExecuteEvent(null);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // Unsubscribing removes the list's reference to this handler, so a disposed event no
            // longer fires.
            tableListView.RowClick -= Widget_RowClick;
        }
    }
}
