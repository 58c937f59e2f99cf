/*
 * Moves an element between its own Grid cell and an alternate cell as IsAlternatePosition changes.
 * At attach it records the element's row, column and spans as the initial cell. Setting
 * IsAlternatePosition to true applies the alternate row, column and span values, and setting it
 * back to false restores the recorded ones. Both the change callback and OnAttached go through
 * SetPosition, which writes all four Grid values on each call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class FrameworkElementAlternateGridPositionSwitcherBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// These are captured once in OnAttached, so Grid values changed by other code after that
        /// are overwritten when the element returns to its initial cell.
        /// </summary>
        private int initialRow;
        private int initialColumn;
        private int initialRowSpan;
        private int initialColumnSpan;

        /// <summary>
        /// The alternate cell defaults to row 0, column 0, spanning one row and one column.
        /// </summary>
        public static readonly DependencyProperty AlternateColumnProperty =
            DependencyProperty.Register("AlternateColumn", typeof(int), typeof(FrameworkElementAlternateGridPositionSwitcherBehavior), new PropertyMetadata(0));

        public static readonly DependencyProperty AlternateRowProperty =
        DependencyProperty.Register("AlternateRow", typeof(int), typeof(FrameworkElementAlternateGridPositionSwitcherBehavior), new PropertyMetadata(0));

        public static readonly DependencyProperty AlternateRowSpanProperty =
        DependencyProperty.Register("AlternateRowSpan", typeof(int), typeof(FrameworkElementAlternateGridPositionSwitcherBehavior), new PropertyMetadata(1));

        public static readonly DependencyProperty AlternateColumnSpanProperty =
        DependencyProperty.Register("AlternateColumnSpan", typeof(int), typeof(FrameworkElementAlternateGridPositionSwitcherBehavior), new PropertyMetadata(1));

        public int AlternateColumn
        {
            get { return (int)GetValue(AlternateColumnProperty); }
            set { SetValue(AlternateColumnProperty, value); }
        }

        public int AlternateRow
        {
            get { return (int)GetValue(AlternateRowProperty); }
            set { SetValue(AlternateRowProperty, value); }
        }

        public int AlternateRowSpan
        {
            get { return (int)GetValue(AlternateRowSpanProperty); }
            set { SetValue(AlternateRowSpanProperty, value); }
        }

        public int AlternateColumnSpan
        {
            get { return (int)GetValue(AlternateColumnSpanProperty); }
            set { SetValue(AlternateColumnSpanProperty, value); }
        }

        public static readonly DependencyProperty IsAlternatePositionProperty =
            DependencyProperty.Register("IsAlternatePosition", typeof(bool), typeof(FrameworkElementAlternateGridPositionSwitcherBehavior),
                new PropertyMetadata(false, IsAlternatePositionChanged));

        /// <summary>
        /// Runs only when the value actually changes; a true value set in markup before
        /// attaching is applied by OnAttached once the initial cell has been recorded.
        /// </summary>
        private static void IsAlternatePositionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var behavior = (FrameworkElementAlternateGridPositionSwitcherBehavior)dependencyObject;
            // Changes made before attach are skipped because there is no element to move yet; Grid
            // setters would also reject a null element.
            if (behavior.AssociatedObject == null)
            {
                return;
            }
            var newValue = (bool)dependencyPropertyChangedEventArgs.NewValue;
            behavior.SetPosition(newValue);
        }

        public bool IsAlternatePosition
        {
            get { return (bool)GetValue(IsAlternatePositionProperty); }
            set { SetValue(IsAlternatePositionProperty, value); }
        }

        /// <summary>
        /// This records the element's current Grid placement, then applies
        /// IsAlternatePosition if it is already set.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            initialRow = Grid.GetRow(AssociatedObject);
            initialColumn = Grid.GetColumn(AssociatedObject);
            initialRowSpan = Grid.GetRowSpan(AssociatedObject);
            initialColumnSpan = Grid.GetColumnSpan(AssociatedObject);
            // This is checked after recording, so the initial cell holds the markup placement
            // rather than the alternate one.
            if (IsAlternatePosition)
            {
                SetPosition(true);
            }
        }

        /// <summary>
        /// For an element at row 0, column 1 with both spans 1, and an alternate of row 2, column
        /// 0, column span 2, true sets row 2, column 0, row span 1, column span 2, and false writes
        /// back 0, 1, 1, 1.
        /// </summary>
        private void SetPosition(bool isAlternate)
        {
            if (isAlternate)
            {
                Grid.SetRow(AssociatedObject, AlternateRow);
                Grid.SetColumn(AssociatedObject, AlternateColumn);
                Grid.SetRowSpan(AssociatedObject, AlternateRowSpan);
                Grid.SetColumnSpan(AssociatedObject,AlternateColumnSpan);
            }
            else
            {
                Grid.SetRow(AssociatedObject, initialRow);
                Grid.SetColumn(AssociatedObject, initialColumn);
                Grid.SetRowSpan(AssociatedObject, initialRowSpan);
                Grid.SetColumnSpan(AssociatedObject, initialColumnSpan);
            }
        }
    }
}
