using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
    public class GridView : ControlBase
    {
        #region Instantiation

        int numberOfItemsInRow;
        /// <summary>
        /// A grid of items that can be selected.
        /// </summary>
        public GridView(bool enableMultipleSelection)
        {
            IsCondensed = false;
            // The container must exist before callers use GetWidget or Refresh.
            InitializeComponents();
            MultipleSelectionEnabled = enableMultipleSelection;
        }
        #endregion

        #region Events 
        public event EventHandler<IEnumerable<GridViewItem>> SelectionChanged;
        public event EventHandler<GridViewItem> PinnedChanged;
        public event EventHandler<GridViewItem> DoubleClick;
        public event EventHandler<EventArgs> NumberOfItemsInRowChanged;
        #endregion

        #region Fields 
        public IEnumerable<GridViewItem> Items { get; set; }
        public List<GridViewItem> PinnedItems { get; private set; }
        NScrollContent scrollingContainer;
        NWrapFlowPanel itemsContainer;
        #endregion

        #region Computed Properties 

        public IEnumerable<GridViewItem> SelectedItems => Items.Where(i => i.IsSelected);
        public int NumberOfItemsInRow
        {
            get
            {
                return numberOfItemsInRow;
            }
            set
            {
                if (numberOfItemsInRow != value)
                {
                    numberOfItemsInRow = value;
                    NumberOfItemsInRowChanged?.Invoke(this, null);
                }
            }
        }

        /// <summary>
        /// Manually calculate the desired height of this control to be placed in a ViewBase
        /// </summary>
        public virtual double DesiredHeightInTabViewBase(double maxWidth)
        {
            if (Items != null)
                if (Items.Any(i => i.Visibility != ENVisibility.Collapsed))
                {
                    var visibleItems = Items.Where(i => i.Visibility != ENVisibility.Collapsed);
                    double itemSpacing = visibleItems.FirstOrDefault().GridItemSpacing();
                    double itemWidth = visibleItems.FirstOrDefault().GridItemWidth() + itemSpacing;
                    double itemHeight = visibleItems.FirstOrDefault().GridItemHeight() + itemSpacing;
                    var availableWidth = maxWidth - 40;// margins for the scrollbars
                    // Items per row counts one extra spacing because the last tile has no trailing
                    // gap. Example: maxWidth 460, width 100, spacing 10 gives (420 + 10) / 110 =
                    // 3.9, so 3 tiles per row.
                    double numberOfItemsInRow = ((availableWidth + itemSpacing) / itemWidth);
                    this.NumberOfItemsInRow = (int)Math.Max(1, Math.Floor(numberOfItemsInRow));
                    // If fewer than one tile fits, each row still holds one tile, so at least one
                    // tile per row is counted, here and in NumberOfItemsInRow above.
                    double numberOfRows = visibleItems.Count() / Math.Max(1, Math.Floor(numberOfItemsInRow));
                    // A partly filled last row still needs a full row. Example: 7 tiles at 3 per
                    // row gives 2.33 rows, which becomes 3 rows.
                    var remainderRows = numberOfRows % 1 > 0 ? 1 : 0;
                    // The spacing is added twice to leave a gap above the first row and below the
                    // last. Example: 3 rows with height 80 and spacing 10 give 3 * 90 + 20 = 290.
                    var desiredHeight = ((Math.Floor(numberOfRows) + remainderRows) * itemHeight)  + itemSpacing * 2; ;
                    return desiredHeight;
                }
            return 0;
        }

        public double GetGridViewItemYPosition(int index)
        {
            double yPos = 0;
            if (Items != null)
                if (Items.Any(i => i.Visibility == ENVisibility.Visible))
                {
                    // Tile sizes are taken from the first item even when that item is hidden,
                    // because every tile is assumed to share one size.
                    var firstItem = Items.First();
                    double itemSpacing = firstItem.GridItemSpacing();
                    double itemWidth = firstItem.GridItemWidth();
                    double itemHeight = firstItem.GridItemHeight() + itemSpacing;// height + spacing

                    // This is integer division, so the result is the row index. It relies on
                    // NumberOfItemsInRow having been set by DesiredHeightInTabViewBase, and it
                    // throws DivideByZeroException while that value is still 0.
                    yPos = ((index / this.NumberOfItemsInRow) * itemHeight ) + itemSpacing;
                }
            return yPos;
        }
        public double GetGridViewItemYPosition(GridViewItem gridViewItem)
        {
            var items = Items.ToList();
            // An item not in Items gives index -1. That maps to row 0 when there are at least two
            // items per row.
            return GetGridViewItemYPosition(items.IndexOf(gridViewItem));
        }

        public bool IsCondensed { get; set; }

        //If True one Item cannot be unselected by clicking it, must click another to unselect
        public bool PreventToggleUnselect { get; set; }

        /// <summary>
        /// Multiple Items can be selected.
        /// </summary>
        public bool MultipleSelectionEnabled { get; private set; }
        #endregion

        #region Methods 

        public override NWidget GetWidget() => itemsContainer;

        /// <summary>
        /// Brings the item to front.
        /// </summary>
        /// <param name="i"></param>
        void PinItem(GridViewItem i)
        {
            PinnedItems.Add(i);
            foreach (GridViewItem item in PinnedItems)
            {
                itemsContainer.RemoveChild(item);
            }
            //Pinned child on top
            Items = Items.OrderByDescending(item => item.Pinned);
            // Pinned items sit at the front after the sort. They are inserted at 0 in reverse, so
            // the panel keeps their sorted order.
            foreach (GridViewItem item in Items.TakeWhile(item => item.Pinned).Reverse())
            {
                itemsContainer.Insert(0, item);
            }
        }

        /// <summary>
        /// Returns the item to its original position.
        /// </summary>
        void UnPinItem(GridViewItem i)
        {
            var index = 0;
            PinnedItems.Remove(i);
            itemsContainer.RemoveChild(i);

            // The index comes from Items, which still includes pinned items at the front. The item
            // goes back to its place in the last sorted sequence, not to its original position.
            foreach (var item in Items)
            {
                if (item == i)
                    break;
                index++;
            }

            itemsContainer.Insert(index, i);
        }

        public void Refresh()
        {
            itemsContainer.RemoveAllChildren();

            //Reorder so pinned items come first
            Items = Items.OrderByDescending(i => i.Pinned);
            // This relies on the sort above, which puts every pinned item before the first
            // unpinned one.
            PinnedItems = Items.TakeWhile(i => i.Pinned).ToList();

            foreach (GridViewItem item in Items)
            {
                itemsContainer.Add(item);
                // Handlers are removed before they are added, so calling Refresh repeatedly never
                // subscribes an item twice.
                item.SelectionChanged -= Item_SelectionChanged;
                item.SelectionChanged += Item_SelectionChanged;

                item.DoubleClick -= Item_DoubleClick;
                item.DoubleClick += Item_DoubleClick;

                item.PinnedChanged -= Item_PinnedChanged;
                item.PinnedChanged += Item_PinnedChanged;
            }
        }

    /// <summary>
    /// Unselect all the items
    /// </summary>
    public void UnSelectAllItems()
        {
            if (Items != null)
            {
                Items.ForEach(item => { item.IsSelected = false; });
                // An empty list is sent so that handlers always receive a sequence and never null.
                SelectionChanged?.Invoke(this, new List<GridViewItem>());
            }
        }

        public void UnSelectItems(IEnumerable<GridViewItem> items)
        {
            items.ForEach(item => { item.IsSelected = false; });
            SelectionChanged?.Invoke(this, SelectedItems);
        }

        #endregion

        #region Private Methods 

        private void Item_PinnedChanged(object sender, GridViewItem e)
        {
            if (e.Pinned)
                PinItem(e);
            else
                UnPinItem(e);
        }

        private void Item_DoubleClick(object sender, GridViewItem e)
        {
            this.DoubleClick?.Invoke(sender, e);
        }

        private void Item_SelectionChanged(object sender, GridViewItem e)
        {
            bool ctrl = NKeyboard.CtrlPressed;
            bool shift = NKeyboard.ShiftPressed;
            // This is true only when more than one item was selected, the clicked item counted as
            // before its click toggled it. In that case a plain click keeps the clicked item
            // selected instead of toggling it off.
            bool selectionExists = SelectedItems.Any(i => i != e);
            if (!MultipleSelectionEnabled || (!ctrl && !shift))
            {
                foreach (var item in Items)
                {
                    //Deselect all others.
                    if (item != e)
                    {
                        item.IsSelected = false;
                    }
                    else if (PreventToggleUnselect == true && item == e)
                    {
                        item.IsSelected = true;
                    }
                    else if (selectionExists)
                    {
                        item.IsSelected = true;
                    }
                }
            }
            //Select all items between this and previous item selected.
            if (shift && MultipleSelectionEnabled == true && SelectedItems.Count() > 1)
            {
                //Take the last Selected Item.
                var lastItemSelectedIndex = Items.ToList().FindLastIndex(i => i.IsSelected == true && i != e);
                var newItemSelectedIndex = Items.ToList().FindIndex(i => i == e);

                int min = Math.Min(lastItemSelectedIndex, newItemSelectedIndex);
                int max = Math.Max(lastItemSelectedIndex, newItemSelectedIndex);
                //select all in the range.
                for (int i = min; i <= max; i++)
                {
                    //Check Visible before setting to On
                    if (Items.ElementAt(i).Visibility == ENVisibility.Visible)
                    {
                      Items.ElementAt(i).IsSelected = true;
                      Items.ElementAt(i).GetWidget().AddUserClass("Active");
                    }
                }
            }
            //Raise our event now all selections have been made.
            SelectionChanged?.Invoke(this, SelectedItems.ToList());
        }
        #endregion

        #region Initialization 
        public void InitializeComponents()
        {
            itemsContainer = new NWrapFlowPanel();
            itemsContainer.AddUserClass("GridView.DeviceGridView");
        }
        #endregion
    }
}
