using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// This class offers the possibility to set the selected item of a
    /// datagrid via binding when the datagrid is open by right click (e.g. via
    /// context menu). Since the selection occurs in the view the datagrid instance
    /// would not be changed via binding otherwise.
    /// </summary>
    public class SelectItemOnRightClickBehavior : Behavior<FrameworkElement>
    {
        #region fields

        /// <summary>
        /// This is registered with no change callback, so the value is meant to be read back by a
        /// TwoWay binding rather than acted on here.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(SelectItemOnRightClickBehavior),
                                        new PropertyMetadata(null, null));

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the selected row item.
        /// </summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }

            set { SetValue(SelectedItemProperty, value); }
        }

        #endregion

        #region methods

        /// <summary>
        /// Called after the behavior is attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.MouseRightButtonUp += OnMouseRightButtonUp;
        }

        /// <summary>
        /// Called when the behavior is being detached.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.MouseRightButtonUp -= OnMouseRightButtonUp;
        }

        #endregion

        #region event handling

        /// <summary>
        /// The button-up event is used rather than button-down, so the selection is pushed before
        /// the context menu that opens on the same right-click reads it.
        /// </summary>
        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The element's DataContext is taken to be the row item, so the behavior must be
            // attached to an element inside the row template.
            SelectedItem = AssociatedObject.DataContext;
        }

        #endregion
    }
}
