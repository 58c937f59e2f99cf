/*
 * Extends the tab control with a widget pinned at each end of the header strip, a history of
 * selected pages, and a set of pages whose headers stay collapsed. Each arrange pass collapses the
 * built-in spinner and places the near widget at the left and the far widget at the right of the
 * spinner's slot. It then fits as many equal-width headers as the gap between the two widgets
 * allows. Which headers show is taken from the history, and the selected page is always among
 * them. Selection changes and page insertions push onto the history. A page removal drops that
 * page from the history and reselects the most recent remaining entry.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Web.Collections.Generic;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CTab : NTab
    {
        /// <summary>
        /// Registers the type's schema on top of NTab's, and adds two child slots so the end
        /// widgets are held as DOM children of the tab.
        /// </summary>
        public static readonly NSchema CTabSchema = NSchema.Create(typeof(CTab), NTabSchema);
        public static readonly NChild NearWidgetChild = CTabSchema.AddChild("NearWidget", typeof(NWidget));
        public static readonly NChild FarWidgetChild = CTabSchema.AddChild("FarWidget", typeof(NWidget));

        /// <summary>
        /// Pages kept in TabPages whose headers are always collapsed. They are skipped by the
        /// history, the header fit and the fallback page lookup. Callers fill this set through
        /// RemovedTabPages.
        /// </summary>
        private readonly HashSet<NTabPage> removedTabPages;
        /// <summary>
        /// Headers chosen by the last header layout pass; the next arrange reads this list to size
        /// the end widgets.
        /// </summary>
        private IList<NTabPage> visibleTabPages;
        private IList<NTabPage> hiddenTabPages;

        public event EventHandler<SelectedTabPageChangeEventArgs> SelectedTabPageChanged;

        /// <summary>
        /// Recently selected pages. UpdateHistory caps its size at the page count, a removal picks
        /// the next selection from its top, and the header layout shows the pages it holds.
        /// </summary>
        public MaxStack<NTabPage> History { get; } = new MaxStack<NTabPage>();

        public NWidget NearWidget
        {
            get { return (NWidget)GetChild(NearWidgetChild); }
            set { SetChild(NearWidgetChild, value); }
        }

        public NWidget FarWidget
        {
            get { return (NWidget)GetChild(FarWidgetChild); }
            set { SetChild(FarWidgetChild, value); }
        }

        public ICollection<NTabPage> RemovedTabPages
        {
            get { return removedTabPages; }
        }

        public CTab()
        {
            SelectedIndexChanged += CTab_SelectedIndexChanged;
            TabPages.ChildInserted += TabPages_ChildInserted;
            TabPages.ChildRemoved += TabPages_ChildRemoved;

            this.removedTabPages = new HashSet<NTabPage>();
            this.visibleTabPages = new List<NTabPage>();
            this.hiddenTabPages = new List<NTabPage>();
        }

        /// <summary>
        /// Adds the end widgets after the base children so they are visited for display too;
        /// AddNoNull skips a widget that is not set.
        /// </summary>
        public override void AccumulateDisplayChildren(NDisplayVisitor visitor, NList<NVisual> list)
        {
            base.AccumulateDisplayChildren(visitor, list);
            list.AddNoNull(NearWidget);
            list.AddNoNull(FarWidget);
        }

        protected override void ArrangeContent(NRectangle ca)
        {
            base.ArrangeContent(ca);

            // The spinner stays collapsed, but its Y and the right edge of its slot are still read
            // as anchors for the end widgets and the headers.
            TabSpinner.Visibility = ENVisibility.Collapsed;

            NTabPage firstVisibleTabPage = GetFirstVisibleTabPage();

            ArrangeNearWidget(firstVisibleTabPage);
            ArrangeFarWidget(firstVisibleTabPage);
            SetTabPageHeaderWidth();
        }

        /// <summary>
        /// Returns the first page of the last layout pass. Before any pass fills that list, the
        /// loop keeps overwriting result, so it falls back to the last page in TabPages that is not
        /// removed, or null. The page only supplies a header height.
        /// </summary>
        private NTabPage GetFirstVisibleTabPage()
        {
            NTabPage result = null;

            for (int i = 0; i < TabPages.Count; i++)
            {
                NTabPage item = TabPages[i];

                if (!removedTabPages.Contains(item))
                {
                    result = item;
                }
            }

            return visibleTabPages.Any() ? visibleTabPages.FirstOrDefault() : result;
        }

        /// <summary>
        /// Pushes the new selection before raising the event, so listeners see a history that
        /// already holds it. The event carries the index values from the base event.
        /// </summary>
        private void CTab_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            UpdateHistory();
            SelectedTabPageChanged?.Invoke(this, new SelectedTabPageChangeEventArgs(arg.OldValue, arg.NewValue));
        }

        private void TabPages_ChildInserted(NInsertChildEventArgs arg)
        {
            UpdateHistory();
        }

        /// <summary>
        /// Runs after a page has left TabPages. The page is dropped from the history and the most
        /// recent remaining entry is selected. With no history, the previous index is taken,
        /// clamped at 0.
        /// </summary>
        private void TabPages_ChildRemoved(NRemoveChildEventArgs arg)
        {
            int oldSelectedIndex = SelectedIndex;
            History.Remove(arg.RemovedNode as NTabPage);

            if (TabPages.Count > 0 && History.Count > 0)
            {
                SelectedPage = History.Peek();
            }

            if (SelectedPage == null)
            {
                if (History.Any())
                {
                    SelectedPage = History.Peek();
                }
                else
                {
                    SelectedIndex = SelectedIndex > 0 ? SelectedIndex - 1 : 0;
                }
            }

            // When the selected index ends up the same as before, the history is updated and the
            // event is raised here with -1 as the old value, so listeners still learn of the
            // selection after a removal.
            if (oldSelectedIndex == SelectedIndex)
            {
                UpdateHistory();
                SelectedTabPageChanged?.Invoke(this, new SelectedTabPageChangeEventArgs(-1, SelectedIndex));
            }
        }

        private void UpdateHistory()
        {
            // The cap follows the current page count on every update.
            History.MaxCount = TabPages.Count;

            if (SelectedPage != null && !removedTabPages.Contains(SelectedPage))
            {
                History.Push(SelectedPage);
            }
        }

        private void ArrangeNearWidget(NTabPage firstVisibleTabPage)
        {
            if (NearWidget != null && firstVisibleTabPage != null)
            {
                // Height comes from the header of the first visible page; a header with a desired
                // height of 0 leaves the widget's current slot height.
                double height = firstVisibleTabPage.Header.DesiredHeight > 0 ? firstVisibleTabPage.Header.DesiredHeight : NearWidget.ArrangeSlot.Height;
                NPoint point = new NPoint(0, TabSpinner.Y);

                NearWidget.ArrangeSlot = new NRectangle(point, new NSize(NearWidget.DesiredWidth, height));
            }
        }

        private void ArrangeFarWidget(NTabPage firstVisibleTabPage)
        {
            if (FarWidget != null && firstVisibleTabPage != null)
            {
                double height = firstVisibleTabPage.Header.DesiredHeight > 0 ? firstVisibleTabPage.Header.DesiredHeight : FarWidget.ArrangeSlot.Height;
                // Lines up the far widget's right edge with the right edge of the spinner slot;
                // for example, slot right 800 and width 60 give x 740.
                NPoint point = new NPoint(TabSpinner.ArrangeSlot.Right - FarWidget.DesiredWidth, TabSpinner.Y);

                FarWidget.ArrangeSlot = new NRectangle(point, new NSize(FarWidget.DesiredWidth, height));
                FarWidget.Location = point;
            }
        }

        /// <summary>
        /// Fits headers into the gap between the end widgets. Example: the far widget at x 500 and
        /// the near widget's right edge at 50 give a gap of 450. A widest header of 100 gives 4.5,
        /// which Convert.ToInt32 rounds to even as 4; minus 1 is 3, so at most 3 headers of 150
        /// each show.
        /// </summary>
        private void SetTabPageHeaderWidth()
        {
            if (TabPages.Count == 0)
            {
                return;
            }

            int visibleTabPageCount = 0;
            double maxTabPageWidth = 0;
            List<NTabPage> validTabPages = new List<NTabPage>();

            for (int i = 0; i < TabPages.Count; i++)
            {
                NTabPageHeader header = TabPages[i].Header;

                if (!removedTabPages.Contains(TabPages[i]))
                {
                    visibleTabPageCount++;
                    maxTabPageWidth = Math.Max(maxTabPageWidth, header.DesiredWidth);
                    validTabPages.Add(TabPages[i]);
                }
            }

            // Returns before the width math if no page is measured, an end widget is missing or
            // the far widget is not arranged yet; both end widgets are read below, so both must be set.
            if (NearWidget == null || FarWidget == null || visibleTabPageCount == 0 || maxTabPageWidth == 0 || FarWidget.ArrangeSlot.X < 0)
            {
                return;
            }

            double availableWidth = FarWidget.ArrangeSlot.X - NearWidget.ArrangeSlot.Right;
            int sizeWithMinWidth = Convert.ToInt32(availableWidth / maxTabPageWidth) - 1;
            int totalVisibleTabPageCount = Math.Min(visibleTabPageCount, sizeWithMinWidth);
            // At least one header always gets the whole gap, even when the widest header does not
            // fit in it.
            totalVisibleTabPageCount = totalVisibleTabPageCount < 1 ? 1 : totalVisibleTabPageCount;

            double tabWidth = availableWidth / totalVisibleTabPageCount;
            // Only history entries that are not removed are candidates; Take keeps the first ones
            // History enumerates.
            List<NTabPage> validHistory = History.Where(history => history != null && !removedTabPages.Contains(history)).ToList();
            double startX = NearWidget.ArrangeSlot.Right;
            int historyCount = validHistory.Count;

            visibleTabPages = totalVisibleTabPageCount < historyCount ? validHistory.Take(totalVisibleTabPageCount).ToList() : validHistory;

            // The selected page must always show: it replaces the newest entry, or is added if
            // there is none.
            if (!visibleTabPages.Any(t => t.IsSelected))
            {
                if (visibleTabPages.Count == 0)
                {
                    visibleTabPages.Add(SelectedPage);
                }
                else
                {
                    visibleTabPages[0].Header.Visibility = ENVisibility.Visible;
                    visibleTabPages[0] = SelectedPage;
                }
            }

            removedTabPages.ForEach(tabPage => tabPage.Header.Visibility = ENVisibility.Collapsed);

            // Pages that are neither removed nor chosen collapse their headers.
            hiddenTabPages = validTabPages.Except(visibleTabPages).ToList();
            hiddenTabPages.ForEach(tabPage => tabPage.Header.Visibility = ENVisibility.Collapsed);

            int index = 0;

            // Chosen headers are laid out in tab order, not history order, left to right from the
            // near widget's right edge. With startX 50 and a width of 150, they sit at 50, 200 and
            // 350.
            visibleTabPages.OrderBy(TabPages.IndexOfChild).ForEach(tabPage =>
            {
                NTabPageHeader header = tabPage.Header;

                header.ArrangeSlot = new NRectangle(new NPoint(startX + index * tabWidth, TabSpinner.Y), new NSize(tabWidth, header.DesiredHeight));
                header.Visibility = ENVisibility.Visible;

                index++;
            });
        }
    }
}
