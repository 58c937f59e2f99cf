/*
 * Turns two left-button releases on a RadGridView's cells that come within 200 ms of each other
 * into a double click, which runs Command with Property as its parameter. As each cell loads, it
 * gets a MouseLeftButtonUp handler once, marked through the cell's Tag. The mark is cleared when
 * the cell unloads, so the same cell object can be hooked again if it loads later. All cells share
 * the single previousClick timestamp, so the two releases may land on different cells.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class RadGridViewDoubleClickBehavior : Behavior<RadGridView>
    {
        #region Static Fields

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(RadGridViewDoubleClickBehavior), null);

        public static readonly DependencyProperty PropertyProperty =
            DependencyProperty.Register("Property", typeof(object), typeof(RadGridViewDoubleClickBehavior),
                                        new PropertyMetadata(null));

        #endregion

        #region Fields

        /// <summary>
        /// Only its non-null presence in Cell.Tag matters; a cell whose Tag is already non-null for
        /// any reason is never hooked.
        /// </summary>
        private const byte CLICK_REGISTERED_TAG = 0;
        /// <summary>
        /// DateTime.MinValue means no pending first click; as the field default, it is the starting
        /// state.
        /// </summary>
        private DateTime previousClick;

        #endregion

        #region Properties

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        public object Property
        {
            get
            {
                return GetValue(PropertyProperty);
            }
            set
            {
                SetValue(PropertyProperty, value);
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Called after the behavior is attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.CellLoaded += AssociatedObject_CellLoaded;
            AssociatedObject.CellUnloaded += AssociatedObject_CellUnloaded;
        }

        /// <summary>
        /// Called when the behavior is being detached.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.CellLoaded -= AssociatedObject_CellLoaded;
            AssociatedObject.CellUnloaded -= AssociatedObject_CellUnloaded;
        }

        private void OnMouseButtonDown()
        {
            // Example: a release at t=0 stores t; a release at 150 ms gives 150 <= 200, resets the
            // state and runs the command; a release at 350 ms instead would be stored as a new
            // first click.
            if (previousClick == DateTime.MinValue)
            {
                // first click
                previousClick = DateTime.Now;
            }
            else
            {
                // this is the second click. did it take at most 200ms for the second click to happen?
                if (DateTime.Now.Subtract(previousClick).TotalMilliseconds <= 200)
                {
                    // double click occured
                    previousClick = DateTime.MinValue;

                    // Because the state was reset just before this, a third quick release starts a
                    // new pair rather than firing again; CanExecute receives the same Property
                    // value that Execute gets.
                    if (Command != null && Command.CanExecute(Property))
                    {
                        Command.Execute(Property);
                    }
                }
                else
                {
                    // not a double click
                    previousClick = DateTime.Now;
                }
            }
        }

        #endregion

        #region event handling

        private void AssociatedObject_CellUnloaded(object sender, CellEventArgs e)
        {
            e.Cell.MouseLeftButtonUp -= Cell_MouseLeftButtonUp;

            // Unhooking and clearing the mark together let CellLoaded attach exactly one handler
            // if this cell object is loaded again.
            e.Cell.Tag = null;
        }

        private void AssociatedObject_CellLoaded(object sender, CellEventArgs e)
        {
            if (e.Cell.Tag == null)
            {
                e.Cell.MouseLeftButtonUp += Cell_MouseLeftButtonUp;

                e.Cell.Tag = CLICK_REGISTERED_TAG;
            }
        }

        /// <summary>
        /// Timing is measured between button releases, not presses.
        /// </summary>
        private void Cell_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnMouseButtonDown();
        }

        #endregion
    }
}
