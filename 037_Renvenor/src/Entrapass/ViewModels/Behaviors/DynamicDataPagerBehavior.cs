/*
 * Sizes a DataPager's PageSize to the number of items that fit in a bound ItemsControl. Setting
 * ItemsControl computes the size at once and subscribes to SizeChanged, which recomputes it from
 * the new size. Every item is assumed to be as big as the first generated item container.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class DynamicDataPagerBehavior : Behavior<DataPager>
    {
        public static readonly DependencyProperty ItemsControlProperty
          = DependencyProperty.Register("ItemsControl", typeof(ItemsControl),
                   typeof(DynamicDataPagerBehavior), new PropertyMetadata(null, OnItemsControlChanged));

        private static void OnItemsControlChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var pagerBehavior = o as DynamicDataPagerBehavior;
            pagerBehavior.RefreshUI(pagerBehavior.ItemsControl.ActualHeight, pagerBehavior.ItemsControl.ActualWidth);
            pagerBehavior.ItemsControl.SizeChanged += pagerBehavior.ItemsControlOnSizeChanged;
        }

        public ItemsControl ItemsControl
        {
            get { return (ItemsControl)GetValue(ItemsControlProperty); }
            set { SetValue(ItemsControlProperty, value); }
        }

        private void ItemsControlOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            RefreshUI(sizeChangedEventArgs.NewSize.Height, sizeChangedEventArgs.NewSize.Width);
        }

        private void RefreshUI(double containerHeight, double containerWidth)
        {
            var visualContainer = (FrameworkElement)ItemsControl.ItemContainerGenerator.ContainerFromIndex(0);
            // Nothing changes until the first item container has been generated.
            if (visualContainer != null)
            {
                // Rows and columns count only whole items: a 300 by 400 area with a 50 by 100
                // first item gives 6 rows and 4 columns, so PageSize becomes 24; if no whole item
                // fits, the size is kept at 1.
                var visibleRows = (int)(containerHeight / visualContainer.ActualHeight);
                var visibleColumns = (int)(containerWidth / visualContainer.ActualWidth);
                this.AssociatedObject.PageSize = visibleRows * visibleColumns < 1 ? 1 : visibleRows * visibleColumns;
            }
        }
    }
}
