using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;


namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    /// <summary>
    /// Attached to a RadGridView, this selects the first row on Home and the last row on End, and
    /// runs EnterKeyCommand on Enter. It reacts on KeyUp, so each key acts once when it is
    /// released.
    /// </summary>
    public class RadGridViewKeyboardNavigationBehavior : Behavior<RadGridView>
    {

        #region Dependecy Properties

        /// <summary>
        /// The field is named Command, but the property is registered as "EnterKeyCommand". XAML
        /// bindings and styles have to use the registered name.
        /// </summary>
        public static readonly DependencyProperty Command = DependencyProperty.Register("EnterKeyCommand",
            typeof (ICommand), typeof (RadGridViewKeyboardNavigationBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the EnterKey command.
        /// </summary>
        /// <value>
        /// The EnterKey command.
        /// </value>
        public ICommand EnterKeyCommand
        {
            get { return (ICommand) GetValue(Command); }
            set { SetValue(Command, value); }
        }

        public static readonly DependencyProperty ItemsListProperty =
     DependencyProperty.Register("ItemsList", typeof (System.Collections.IEnumerable),
         typeof (RadGridViewKeyboardNavigationBehavior), new PropertyMetadata(null));

        public System.Collections.IEnumerable ItemsList
        {
            get { return (System.Collections.IEnumerable)GetValue(ItemsListProperty); }
            set { SetValue(ItemsListProperty, value); }
        }


        #endregion

        #region Protected Methods
        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.KeyUp += AssociatedObjectOnKeyUp;

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Handles the Home, End and Enter keys pressed on the keyboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="keyEventArgs"></param>
        private void AssociatedObjectOnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs.Key == Key.Enter)
            {
                // Enter is marked handled before the ItemsSource check, so it counts as consumed
                // even when there is no source to act on.
                keyEventArgs.Handled = true;
            }

            // With no ItemsSource there is nothing to select. This early return also skips the
            // Enter command.
            var itemsSource = (AssociatedObject.ItemsSource as System.Collections.IEnumerable);
            if (itemsSource == null)
            {
                return;
            }

            var myEnumerator = itemsSource.GetEnumerator();

            switch (keyEventArgs.Key)
            {
                case Key.Home:
                    {
                        if (AssociatedObject.ItemsSource != null)
                        {
                            // A new enumerator already stands before the first element, so a
                            // single MoveNext lands on it. An empty source gives null, which
                            // clears the selection.
                            AssociatedObject.SelectedItem = myEnumerator.MoveNext() ? myEnumerator.Current : null;
                        }

                        break;

                    }

                case Key.End:
                    {
                        if (AssociatedObject.ItemsSource != null)
                        {
                            // Every element is enumerated to reach the last one, so the cost grows
                            // with the number of rows. An empty source gives null, which clears
                            // the selection.
                            AssociatedObject.SelectedItem = ((System.Collections.IEnumerable) AssociatedObject.ItemsSource).OfType<object>().LastOrDefault();
                        }
                        break;

                    }

                case Key.Enter:
                    {
                        // The command gets no parameter. It has to read the grid's current
                        // selection from its own bound state.
                        if (EnterKeyCommand != null)
                            EnterKeyCommand.Execute(null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the AssociatedObject.
        /// </remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.KeyUp -= AssociatedObjectOnKeyUp;
        }

        #endregion
    }
}
