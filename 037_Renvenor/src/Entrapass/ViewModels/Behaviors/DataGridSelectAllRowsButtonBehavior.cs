/*
 * Turns a button into a select-all control for a DataGrid given through AssociatedDataGrid: each
 * click replaces the grid's selection with every item of its ItemsSource. The click handler is
 * attached only between OnAttached and OnDetaching.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class DataGridSelectAllRowsButtonBehavior : Behavior<Button>
    {
        /// <summary>
        /// Set from XAML or by binding; the grid need not be the button's parent or child, because
        /// the behavior holds the reference directly.
        /// </summary>
        public static readonly DependencyProperty AssociatedDataGridProperty = DependencyProperty.Register("AssociatedDataGrid", typeof(DataGrid), typeof(DataGridSelectAllRowsButtonBehavior), new PropertyMetadata(null));
        public DataGrid AssociatedDataGrid
        {
            get { return (DataGrid)GetValue(AssociatedDataGridProperty); }
            set { SetValue(AssociatedDataGridProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Click += AssociatedObjectClick;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Click -= AssociatedObjectClick;
        }

        private void AssociatedObjectClick(object sender, RoutedEventArgs e)
        {
            // Clearing first keeps rows that were already selected from being added a second time.
            AssociatedDataGrid.SelectedItems.Clear();
            foreach (var item in AssociatedDataGrid.ItemsSource)
            {
                AssociatedDataGrid.SelectedItems.Add(item);
            }
        }
    }
}
