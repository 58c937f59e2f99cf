using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
namespace Renvenor.Entrapass.ViewModels.Behaviors
{

    /// <summary>
    /// this class allows you to attach a command to the event LoadingRow on a datagrid
    /// this allows for example the data item of each row to be received in the viewmodel and postprocessed
    /// </summary>
    public class DataGridCellLoadingToCommand : Behavior<DataGrid>
    {
        public static readonly DependencyProperty CommandToExecuteProperty = DependencyProperty.Register("CommandToExecute", typeof(ICommand), typeof(DataGridCellLoadingToCommand), new PropertyMetadata(null));

        public ICommand CommandToExecute
        {
            get { return (ICommand)GetValue(CommandToExecuteProperty); }
            set { SetValue(CommandToExecuteProperty, value); }
        }

        /// <summary>
        /// Handler is hooked before base.OnAttached, so rows loading during attach are also passed
        /// on.
        /// </summary>
        protected override void OnAttached()
        {
            AssociatedObject.LoadingRow += AssociatedObject_LoadingRow;
            base.OnAttached();
        }

        /// <summary>
        /// LoadingRow also fires when the DataGrid reuses a virtualized row for another item. The
        /// command can therefore receive the same item more than once, or receive items as they
        /// scroll into view.
        /// </summary>
        void AssociatedObject_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // With no command bound, rows load without any notice to the view model.
            if (CommandToExecute != null)
                CommandToExecute.Execute(e.Row.DataContext);
        }

        protected override void OnDetaching()
        {
            AssociatedObject.LoadingRow -= AssociatedObject_LoadingRow;
            base.OnDetaching();
        }
    }
}
