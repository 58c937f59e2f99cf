/*
 * Translates the header text of grid columns once the attached element has loaded. On Loaded it
 * checks whether the element is a WPF DataGrid or a Telerik RadGridView and walks that grid's
 * columns. Each header that is a plain string is replaced with the result of GetResource called on
 * ResourceKey. The call passes the header text as both the first and last argument, along with
 * "Header" and the current language from LanguageContext. Headers that are not strings, such as
 * element content, are left as they are.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Telerik.Windows.Controls;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class DataGridHeaderLocalisationBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Holds the value that GetResource is called on for every header; it defaults to null.
        /// </summary>
        public static readonly DependencyProperty ResourceKeyProperty =
            DependencyProperty.Register("ResourceKey", typeof(string), typeof(DataGridHeaderLocalisationBehavior), new PropertyMetadata(null));

        public string ResourceKey
        {
            get { return (string)GetValue(ResourceKeyProperty); }
            set { SetValue(ResourceKeyProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObjectLoaded;
        }

        protected override void OnDetaching()
        {
            base.OnAttached();
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // The two type checks are separate ifs, but an element is at most one of these grid
            // types, so at most one loop runs; any other element type is ignored.
            if (sender is System.Windows.Controls.DataGrid)
            {
                var associatedDataGrid = (System.Windows.Controls.DataGrid)sender;

                foreach (DataGridColumn dataGridColumn in associatedDataGrid.Columns)
                {
                    var headerAsStr = dataGridColumn.Header as string;

                    if (headerAsStr != null)
                    {
                        dataGridColumn.Header = ResourceKey.GetResource(headerAsStr, "Header", LanguageContext.Instance.Current, headerAsStr);
                    }
                }
            }
            if (sender is RadGridView)
            {
                var associatedDataGrid = (RadGridView)sender;

                foreach (GridViewColumn dataGridColumn in associatedDataGrid.Columns)
                {
                    var headerAsStr = dataGridColumn.Header as string;

                    if (headerAsStr != null)
                    {
                        dataGridColumn.Header = ResourceKey.GetResource(headerAsStr, "Header", LanguageContext.Instance.Current, headerAsStr);
                    }
                }
            }
        }
    }
}
