/*
 * Lays the items of a ListBox out in a WrapPanel that grows by columns until the visible height is
 * used, then by rows with vertical scrolling. On Loaded it finds the named ScrollViewer and
 * WrapPanel, sets their scrolling and orientation, and subscribes to LayoutUpdated throttled to
 * 300 ms. After each quiet period RefreshWrapPanel measures the first item container and gives the
 * panel an explicit Width and Height. OnDetaching disposes the subscription.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class ListBoxItemsByColumnsBehavior : Behavior<ListBox>
    {
        public static readonly DependencyProperty WrapPanelNameProperty = DependencyProperty.Register("WrapPanelName", typeof (string), typeof (ListBoxItemsByColumnsBehavior), new PropertyMetadata(default(string)));
        public static readonly DependencyProperty ScrollViewerNameProperty = DependencyProperty.Register("ScrollViewerName", typeof (string), typeof (ListBoxItemsByColumnsBehavior), new PropertyMetadata(default(string)));
        private ScrollViewer scrollViewer;
        private WrapPanel wrapPanel;
        private IDisposable layoutUpdateSubscribtion;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObjectLoaded;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= AssociatedObjectLoaded;

            if (layoutUpdateSubscribtion != null)
            {
                layoutUpdateSubscribtion.Dispose();
            }
        }

        public string WrapPanelName
        {
            get { return (string)GetValue(WrapPanelNameProperty); }
            set { SetValue(WrapPanelNameProperty, value); }
        }

        public string ScrollViewerName
        {
            get { return (string)GetValue(ScrollViewerNameProperty); }
            set { SetValue(ScrollViewerNameProperty, value); }
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            if (AssociatedObject.ItemsPanel == null)
                return;

            scrollViewer = FindVisualChildByName<ScrollViewer>(AssociatedObject, ScrollViewerName);
            wrapPanel = FindVisualChildByName<WrapPanel>(AssociatedObject, WrapPanelName);

            // Both named parts are required; if either is missing, the behavior stays inactive and
            // makes no subscription.
            if (scrollViewer == null || wrapPanel == null)
            {
                return;
            }
            
            scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // With horizontal scrolling disabled, the panel's width is bounded by the viewport and
            // any overflow goes to vertical scrolling.
            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            wrapPanel.Orientation = Orientation.Horizontal;
            wrapPanel.HorizontalAlignment = HorizontalAlignment.Left;
            wrapPanel.VerticalAlignment = VerticalAlignment.Top;

            // Throttle emits only after 300 ms pass with no further LayoutUpdated, so a burst of
            // layout passes gives one refresh; ObserveOn uses the context that is current here, on
            // Loaded, so the refresh touches the controls on that context.
            layoutUpdateSubscribtion = Observable.Throttle(Observable.FromEventPattern<EventHandler, EventArgs>(
                handler => AssociatedObject.LayoutUpdated += handler,
                handler => AssociatedObject.LayoutUpdated -= handler), TimeSpan.FromMilliseconds(300))
                .ObserveOn(SynchronizationContext.Current)
                .SafeSubscribe(_ => RefreshWrapPanel());
        }

        private void RefreshWrapPanel()
        {
            if(scrollViewer.ViewportWidth <= 10 || scrollViewer.ViewportHeight <= 10)
                return;

            var containerSize = new Size(scrollViewer.ViewportWidth - 10, scrollViewer.ViewportHeight - 10);

            if (AssociatedObject.Items.Any())
            {
                // The first item's container size is used for every item, so equal item sizes are
                // assumed; a null container means it has not been generated yet.
                var firstItemContainer = (FrameworkElement)AssociatedObject.ItemContainerGenerator.ContainerFromItem(AssociatedObject.Items[0]);
                if (firstItemContainer == null) return;
                var itemSize = new Size(firstItemContainer.ActualWidth, firstItemContainer.ActualHeight );
                // The count comes from the panel's children, not from Items.
                Size desiredSize = CalculateSizeBasedOnContent(containerSize, wrapPanel.Children.Count, itemSize);

                wrapPanel.Width = desiredSize.Width;
                wrapPanel.Height = desiredSize.Height;
            }
        }

        /// <summary>
        /// Example with a 500x300 container and 100x50 items: 5 fit per row and 6 per column. 4
        /// items fit in one column and give 100x200. 20 items give ceil(20/6)=4 columns and
        /// 400x300. 40 items exceed the 30 visible cells, so ceil(40/5)=8 rows give 500x400 and the
        /// viewer scrolls.
        /// </summary>
        private Size CalculateSizeBasedOnContent(Size containerSize, int itemsCount, Size itemSize)
        {
            var numberOfItemsPerRow = (int)Math.Floor(containerSize.Width / itemSize.Width);
            var numberOfItemsPerColumn = (int)Math.Floor(containerSize.Height / itemSize.Height);

            // A single column is used when all items fit in one column or when no item fits across
            // the container.
            if (itemsCount <= numberOfItemsPerColumn || containerSize.Width < itemSize.Width)
                return new Size(itemSize.Width, itemsCount * itemSize.Height);


            if (numberOfItemsPerRow*numberOfItemsPerColumn > itemsCount)
            {
                var numberOfColumns = (int)Math.Ceiling(itemsCount / (double)numberOfItemsPerColumn );
                return new Size(numberOfColumns* itemSize.Width, containerSize.Height);
            }

            var numberOfRows = (int)Math.Ceiling(itemsCount / (double)numberOfItemsPerRow);
            return new Size(containerSize.Width, numberOfRows * itemSize.Height);
        }

        /// <summary>
        /// Searches depth-first, checking each child before its descendants; the first element with
        /// the name ends the search, and if that element is not a T the result is null.
        /// </summary>
        private static T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                string controlName = child.GetValue(FrameworkElement.NameProperty) as string;

                if (controlName == name)
                {
                    return child as T;
                }

                T result = FindVisualChildByName<T>(child, name);
                if (result != null) return result;
            }
            return null;
        }
    }
}
