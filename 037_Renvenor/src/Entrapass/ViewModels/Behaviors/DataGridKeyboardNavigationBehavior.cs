/*
 * Adds keyboard shortcuts to a DataGrid that act when a key is released. Home selects the first
 * item of ItemsSource, End selects the last index, and Enter runs EnterKeyCommand with a null
 * parameter. The KeyUp handler is wired in OnAttached and removed in OnDetaching, and other keys
 * do nothing here.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class DataGridKeyboardNavigationBehavior : Behavior<DataGrid>
    {
        /// <summary>
        /// The field is named Command but registers the EnterKeyCommand property, and the wrapper
        /// below reads and writes through it.
        /// </summary>
        public static readonly DependencyProperty Command =
            DependencyProperty.Register("EnterKeyCommand", typeof(ICommand), typeof(DataGridKeyboardNavigationBehavior), new PropertyMetadata(null));

        public ICommand EnterKeyCommand
        {
            get { return (ICommand)GetValue(Command); }
            set { SetValue(Command, value); }
        }

        public static readonly DependencyProperty ItemsListProperty =
            DependencyProperty.Register("ItemsList", typeof(IEnumerable), typeof(DataGridKeyboardNavigationBehavior), new PropertyMetadata(null));

        public IEnumerable ItemsList
        {
            get { return (IEnumerable)GetValue(ItemsListProperty); }
            set { SetValue(ItemsListProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.KeyUp += AssociatedObjectOnKeyUp;
        }

        private void AssociatedObjectOnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            // The enumerator is only used by Home; it is null when there is no ItemsSource, which
            // is why each branch checks ItemsSource again.
            var enumerator = AssociatedObject.ItemsSource != null ? AssociatedObject.ItemsSource.GetEnumerator() : null;
            switch (keyEventArgs.Key)
            {
                case Key.Home:
                    if(AssociatedObject.ItemsSource != null)
                    {
                        // On an empty source MoveNext returns false and the current selection is
                        // kept.
                        if (enumerator.MoveNext())
                            AssociatedObject.SelectedItem = enumerator.Current;
                    }
                    break;
                case Key.End:
                    if (AssociatedObject.ItemsSource != null)
                    {
                        // With five items this sets index 4; with none it sets -1, which leaves
                        // the grid with no selected row.
                        AssociatedObject.SelectedIndex = AssociatedObject.ItemsSource.Count() - 1;
                    }
                    break;
                case Key.Enter:
                    if (EnterKeyCommand != null) EnterKeyCommand.Execute(null);
                    break;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.KeyUp -= AssociatedObjectOnKeyUp;
        }
    }
}
