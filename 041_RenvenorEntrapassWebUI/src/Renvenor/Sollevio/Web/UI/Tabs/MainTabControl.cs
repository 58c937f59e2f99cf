/*
 * Runs the main tab strip. Each page pairs a header control and a content control, and the page's
 * Tag holds its MainTabPageViewModel, which may be split into two items or undocked into a native
 * window. Undocking keeps the page in tab.TabPages: it is recorded in undockedTabPages and
 * RemovedTabPages until its window closes, and then it is either docked again or discarded. Pages
 * are only closed or replaced after their views agree through a ViewDestroyOptions whose Cancel
 * flag they may set. Layout is saved to and restored from the operator space as TabCustomization
 * records, around account switches. LoadOperatorSpace must run before menu clicks can replace a
 * page's view, because it is what sets IsInitialized to true.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Editors;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
    public class MainTabControl : ControlBase, ITabManager
    {
        /// <summary>
        /// Upper bound on the number of pages in tab.TabPages, undocked pages included. CanAddTab
        /// and VerifyAllUndockButtons check against it.
        /// </summary>
        private const int MaxTabs = 25;
        /// <summary>
        /// Set once disposal starts, so that closing undocked windows during disposal skips the
        /// destroy prompt in UndockedTabPage_Closing.
        /// </summary>
        private bool disposing = false;
        private bool isInitialized = false;

        /// <summary>
        /// Controls for each page. Index 0 is always the MainTabPageHeaderControl and index 1 the
        /// MainTabPageContentControl, and several methods cast by those positions.
        /// </summary>
        private readonly IDictionary<NTabPage, IList<IControl>> tabPageControls = new Dictionary<NTabPage, IList<IControl>>();
        /// <summary>
        /// Maps each undocked window's model to the page it shows. The page itself stays in
        /// tab.TabPages while undocked.
        /// </summary>
        private readonly IDictionary<NativeWindowViewModel, NTabPage> undockedTabPages = new Dictionary<NativeWindowViewModel, NTabPage>();

        private NDockPanel container;

        private Main.Watchlist.Controls.WatchlistControl watchlistPanel;
        private Main.SwitchAccountControl switchAccountPanel;

        private CTab tab;
        private NStackPanel nearWidget;
        private CLabelImageButton switchAccountButton;
        private Main.Watchlist.Controls.WatchlistButtonControl watchlistButton;
        private NStackPanel farWidget;
        private CLabelSecondaryImageButton addTabButton;
        private CLabelImageButton moreButton;

        private List<ContextMenuItemModelBase> moreContextMenuItems;
        private ContextMenuItemModel splitHorizontalMenuItem;
        private ContextMenuItemModel splitVerticalMenuItem;
        private ContextMenuItemModel closeTabMenuItem;
        private ContextMenuItemModel closeAllTabMenuItem;
        private ContextMenuItemModel closeOtherTabMenuItem;

        private ContextMenuItemModel dockAllTabMenuItem;
        private ContextMenuControl moreContextMenu;


        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public MainTabControl()
        {
            InitializeComponents();
            ApplicationContext.Current.Menu.Click += MenuItem_Click;
        }

        public event EventHandler<Main.AccountChangedEventArgs> AccountChanged;

        public event EventHandler<bool> Initialized;

        /// <summary>
        /// The setter raises Initialized on every assignment, even when the value does not change.
        /// LoadOperatorSpace sets it to false before each restored page and to true at the end.
        /// </summary>
        private bool IsInitialized
        {
            get => isInitialized;
            set
            {
                isInitialized = value;
                Initialized?.Invoke(this, value);
            }
        }

        public int Count { get; set; }

        /// <summary>
        /// Gives the page shown in the selected undocked window when that window belongs to this
        /// control, and otherwise the selected docked page.
        /// </summary>
        public MainTabPageViewModel CurrentTabOrUndockedTab
        {
            get
            {
                return GetCurrentTabOrUndockedTab(out _, out _);
            }
        }

        /// <summary>
        /// Follows the strip's order and includes undocked pages, because they remain in
        /// tab.TabPages.
        /// </summary>
        public IList<MainTabPageViewModel> GetTabViewModels()
        {            
            return tab.TabPages
                .ToEnumerable()
                .Select(t => (MainTabPageViewModel)t.Tag)
                .ToList();
        }

        public IList<TabCustomization> GetTabsOperatorSpace()
        {
            return GetTabViewModels().Select(vm => ConvertMainTabPageViewModelToTabCustomization(vm)).ToList();
        }

        /// <summary>
        /// Finds the page by reference on its Tag, then reads the split factor from the content
        /// control at index 1. SelectedItem is true only when the first half is selected. The
        /// window fields stay null when the view model has no WindowModel. MenuOpened is saved as
        /// true when it was never set.
        /// </summary>
        private TabCustomization ConvertMainTabPageViewModelToTabCustomization(MainTabPageViewModel viewModel)
        {
            var tabPage = tab.TabPages
               .ToEnumerable()
               .FirstOrDefault(t => viewModel == (MainTabPageViewModel)t.Tag);

            var contentControl = (MainTabPageContentControl)tabPageControls[tabPage][1];
            var result = new TabCustomization
            {
                FirstMenuItemId = viewModel.FirstItem.MenuItem?.Id,
                SecondMenuItemId = viewModel.SecondItem.MenuItem?.Id,
                SelectedItem = viewModel.SelectedItem == viewModel.FirstItem,
                IsSplit = viewModel.IsSplit,
                Docked = viewModel.Docked,
                SplitDirection = viewModel.SplitDirection?.ToString() ?? string.Empty,
                
                State = viewModel.WindowModel?.WindowState.ToString(),                
                Width = viewModel.WindowModel?.Width,
                Height = viewModel.WindowModel?.Height,
                XPosition = viewModel.WindowModel?.XPosition,
                YPosition = viewModel.WindowModel?.YPosition,

                SplitFactor = contentControl.SplitFactor,
                MenuOpened = viewModel.MenuOpened.GetValueOrDefault(true)
            };

            return result;
        }

        /// <summary>
        /// Writes nothing when there are no pages, so an empty strip never overwrites a stored
        /// layout. The saved index is the position in tab.TabPages, undocked pages included.
        /// </summary>
        public void SetTabOperatorSpace()
        {
            IList<TabCustomization> tabs = GetTabsOperatorSpace();
            if (tabs.Count > 0)
            {
                ApplicationContext.Current.OperatorSpace.SelectedTabIndex = tab.SelectedIndex;
                ApplicationContext.Current.OperatorSpace.Tabs = tabs;
            }
        }
        
        /// <summary>
        /// The first pass collects the menu ids of saved tabs whose first menu item the operator
        /// has no right to. Example: three saved tabs, one of them without rights, restore two
        /// pages. If all three lack rights, the counts match and only the general home page is
        /// added.
        /// </summary>
        public void LoadOperatorSpace(IEnumerable<TabCustomization> tabs)
        {
            var tabsEnumerable = tabs;

            var ignoreTab = new List<int>();
            foreach (var tabItem in tabsEnumerable)
            {
                var menuItem = ApplicationContext.Current.Menu.GetMenuItem(tabItem.FirstMenuItemId);
                if(menuItem.OperatorRight == Renvenor.Entrapass.SmartService.Client.Business.Models.AccessSimpleRights.None)
                {
                    ignoreTab.Add(menuItem.Id);
                }
            }
            if (tabsEnumerable.Any() && tabsEnumerable.Count() != ignoreTab.Count)
            {
                tabsEnumerable.ForEach(t =>
                {
                    // Saved tabs with no first menu item, or with a forbidden one, are skipped.
                    // IsInitialized is lowered before each add so that SetCopyNumber numbers both
                    // halves of a restored split page.
                    if (t.FirstMenuItemId!=null && !ignoreTab.Contains(Convert.ToInt32(t.FirstMenuItemId)))
                    {
                        MainTabPageViewModel viewModel = new MainTabPageViewModel(t);
                        IsInitialized = false;
                        AddTabPage(viewModel);

                        // AddTabPage appends the page, so the new page is the last one in the
                        // strip.
                        NTabPage tabPage = tab.TabPages[tab.TabPages.Count - 1];


                        // Tabs saved as undocked get a window with their stored size, position and
                        // state, built around the controls that were just created. The window is
                        // then opened through the same path as a manual undock.
                        if (!viewModel.Docked)
                        {
                            MainTabPageHeaderControl headerControl = tabPageControls[tabPage].FirstOrDefault(c => c is MainTabPageHeaderControl) as MainTabPageHeaderControl;
                            MainTabPageContentControl contentControl = tabPageControls[tabPage].LastOrDefault(c => c is MainTabPageContentControl) as MainTabPageContentControl;
                            viewModel.WindowModel = new NativeWindowViewModel(() => new UndockMainTabPageView(viewModel, headerControl, contentControl))
                            {
                                Height = t.Height,
                                Width = t.Width,
                                MinWidth = 450,
                                MinHeight = 600,
                                WindowState = t.State.ToEnum<Business.Models.WindowState>(),
                                XPosition = t.XPosition,
                                YPosition = t.YPosition,
                                WindowStartPosition = ENWindowStartPosition.CenterScreen
                            };

                            UndockTabPageIntern(tabPage);
                        }
                    }
                });
                // If the stored selection is past the end, for example index 4 with three pages
                // restored, the first page is selected.
                tab.SelectedIndex = ApplicationContext.Current.OperatorSpace.SelectedTabIndex >= tab.TabPages.Count
                                                            ? 0
                                                            : ApplicationContext.Current.OperatorSpace.SelectedTabIndex;
            }
            else
            {
               
                AddTabPage(ApplicationContext.Current.Menu.GeneralHomeMenu);
            }

            UpdateMenuState();

            // These handlers are attached only after loading, so the restored pages do not trigger
            // a button check one by one.
            tab.TabPages.ChildInserted += TabPages_ChildInserted;
            tab.TabPages.ChildRemoved += TabPages_ChildRemoved;

            this.IsInitialized = true;
        }

        public override void Created()
        {
            base.Created();
        }

        public override NWidget GetWidget()
        {
            return container;
        }

        /// <summary>
        /// Under the cap, the page is added and selected. SetCopyNumber runs before the page joins
        /// the strip, so isUpdate false reserves one extra number for it. Note that selecting the
        /// page raises SelectedTabPageChanged before its controls are recorded in tabPageControls.
        /// At the cap, only a warning is shown.
        /// </summary>
        public void AddTabPage(MainTabPageViewModel viewModel)
        {
            if (this.CanAddTab())
            {
                viewModel.PropertyChanged += TabPageViewModel_PropertyChanged;
                this.SetCopyNumber(viewModel, false);
                var headerControl = this.CreateControl(() => new MainTabPageHeaderControl(viewModel));
                headerControl.SplitButton.Click += SplitButton_Click;
                headerControl.UndockButton.Click += UndockButton_Click;
                headerControl.CloseButton.Click += CloseButton_Click;
                var contentControl = this.CreateControl(() => new MainTabPageContentControl(viewModel));
                var tabPage = new NTabPage(headerControl.GetWidget(), contentControl.GetWidget()) { Tag = viewModel };
                tab.TabPages.Add(tabPage);
                tab.SelectedIndex = tab.TabPages.Count - 1;
                tabPageControls.Add(tabPage, new List<IControl> { headerControl, contentControl });

                this.VerifyAddAndUndockButton();
            }
            else
            {
                ApplicationContext.Current.WindowManager.ShowWarning(SR.MaxTabsErrorTitle, SR.MaxTabsErrorDescription);
            }
        }

        /// <summary>
        /// Builds a one-item page whose first half shows the menu item's own view.
        /// </summary>
        public void AddTabPage(MenuItem firstMenuItem)
        {
            var viewModel = new MainTabPageViewModel();
            viewModel.FirstItem.MenuItem = firstMenuItem;
            viewModel.FirstItem.View = firstMenuItem.View();
            AddTabPage(viewModel);
        }

        /// <summary>
        /// Same as the overload above, but the view comes from the supplied factory through
        /// ViewManager.Create.
        /// </summary>
        public void AddTabPage(MenuItem menuItem, Func<IView> view)
        {
            var viewModel = new MainTabPageViewModel();
            viewModel.FirstItem.MenuItem = menuItem;
            viewModel.FirstItem.View = ViewManager.Create(view);
            AddTabPage(viewModel);
        }

        /// <summary>
        /// Routes the change to the selected undocked window's view when that window is active.
        /// Otherwise it goes to the selected docked page.
        /// </summary>
        public void UpdateCurrentTabPageOrUndockedTab(MenuItem menuItem)
        {
            var viewModel = GetCurrentTabOrUndockedTab(out NativeWindowViewModel selectedWindow, out NTabPage tabPage);
            if (viewModel.Docked)
            {
                UpdateTabPage(menuItem, tabPage);
            }
            else
            {
                //Undocked Window
                var undockedTab = (UndockMainTabPageView)selectedWindow.Content;
                undockedTab.UpdateTabPage(menuItem);
            }
        }

        /// <summary>
        /// Used for the application menu's clicks, so those always target the selected docked page,
        /// never an undocked window.
        /// </summary>
        private void UpdateCurrentTabPage(MenuItem menuItem)
        {
            UpdateTabPage(menuItem, tab.SelectedPage);
        }

        /// <summary>
        /// Does nothing before LoadOperatorSpace finishes. The selected half's current view must
        /// accept being destroyed before it is cleared and replaced. Menu state is refreshed in
        /// both branches, so a refused change still leaves the menu highlighting the view that
        /// stayed.
        /// </summary>
        private void UpdateTabPage(MenuItem menuItem, NTabPage tabPage)
        {
            if (IsInitialized)
            {
                var viewModel = (MainTabPageViewModel)tabPage.Tag;
                if (CanDestroy(tabPage, viewModel.SelectedItem))
                {
                    viewModel.SelectedItem.Clear();
                    viewModel.SelectedItem.MenuItem = menuItem;
                    viewModel.SelectedItem.View = menuItem.View();
                    this.SetCopyNumber(viewModel);
                    this.UpdateMenuState();
                }
                else
                {
                    this.UpdateMenuState();
                }                                    
            }
        }

        public void CloseCurrentTabPageOrUndockedTab()
        {
            var viewModel = GetCurrentTabOrUndockedTab(out _, out NTabPage _);
            CloseTabPageOrUndockedTab(viewModel);
        }

        /// <summary>
        /// For a split page, only the currently selected half is closed and the page stays. A
        /// docked page goes through CloseTabPage. An undocked page closes its window, which raises
        /// UndockedTabPage_Closing to ask the views and UndockedTabPage_Closed to discard the page.
        /// </summary>
        public void CloseTabPageOrUndockedTab(MainTabPageViewModel tabPageviewModel)
        {
            var tabPage = tab.TabPages
                .ToEnumerable()
                .FirstOrDefault(t => tabPageviewModel == (MainTabPageViewModel)t.Tag);

            if (tabPage != null)
            {
                if (tabPageviewModel.IsSplit)
                {
                    var contentControl = (MainTabPageContentControl)tabPageControls[tabPage][1];
                    contentControl.CloseCurrentSplit();
                }
                else
                {
                    if (tabPageviewModel.Docked)
                    {
                        CloseTabPage(tabPage);
                    }
                    else
                    {
                        tabPageviewModel.WindowModel?.Close();
                    }
                }
            }
        }

        public void CloseCurrentTabPage()
        {
            CloseTabPage(tab.SelectedPage);
        }
        
        /// <summary>
        /// Closes every page that is docked, the current one included. Undocked windows stay open.
        /// </summary>
        public bool CloseAllDockedTabPages()
        {
            if (CloseOtherTabPageOrUndockedTab(false, false, true))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Keeps the current page and any undocked windows, and closes the other docked pages.
        /// </summary>
        public bool CloseOtherDockedTabPages()
        {
            return CloseOtherTabPageOrUndockedTab(false, false, false);
        }

        /// <summary>
        /// If the current page is in an undocked window, it is marked docked before its window
        /// closes, so UndockedTabPage_Closed puts it back into the strip instead of discarding it.
        /// Then every other page and window is closed, and the current page's second split half is
        /// dropped.
        /// </summary>
        public bool CloseOtherTabPageOrUndockedTab()
        {
            var viewModel = GetCurrentTabOrUndockedTab(out NativeWindowViewModel selectedWindow, out _);
            if (selectedWindow != null)
            {
                viewModel.Docked = true;
                selectedWindow.Close();
            }
            return CloseOtherTabPageOrUndockedTab(true, true, false);
        }

        /// <summary>
        /// The index moves forward only when the page at i stays in the strip. A page that really
        /// closes is removed from the strip, and the next page shifts into position i. The method
        /// returns false only when the current page's other half refuses to close, which stops the
        /// loop and leaves the later pages as they are.
        /// </summary>
        private bool CloseOtherTabPageOrUndockedTab(bool closeUndockedTab, bool closeCurrentTabPageSplit, bool closeCurrentTabPage)
        {
            NTabPage currentTabPage = tab.SelectedPage;
            for (var i = 0; i < tab.TabPages.Count;)
            {
                var tabPage = tab.TabPages[i];
                var viewModel = (MainTabPageViewModel)tabPage.Tag;
                if (tabPage != currentTabPage || closeCurrentTabPage)
                {
                    if (closeUndockedTab || viewModel.Docked)
                    {
                        // Closing the last docked page makes CloseTabPage append a new default
                        // page, so the index is moved on before the close.
                        if(closeCurrentTabPage && GetDockedTab() == 1)
                        {
                            i++;
                           
                        }
                        // The split flag is recorded before the close so it can be compared
                        // afterwards. A split page stays in the strip whether or not its half
                        // closed.
                        var isSplit = viewModel.IsSplit;
                        this.CloseTabPageOrUndockedTab(viewModel);
                        if (viewModel.IsSplit && isSplit == viewModel.IsSplit)
                        {
                            //window is cancel.
                            var contentControl = (MainTabPageContentControl)tabPageControls[tabPage][1];
                            contentControl.CloseOtherSplit();
                            i++;
                        }
                        else if (!isSplit && i < tab.TabPages.Count && tab.TabPages[i] == tabPage)
                        {
                            // The page refused to close and is kept.
                            i++;
                        }
                        
                    }
                    else
                    {
                        i++;
                    }
                }
                else
                {                   
                    i++;                    
                    // The current page is never closed here. When asked, its other split half must
                    // accept being destroyed first.
                    if (closeCurrentTabPageSplit && viewModel.IsSplit)
                    {
                        if (!CanDestroy(tabPage, viewModel.OtherItem))
                        {
                            return false;
                        }
                        var contentControl = (MainTabPageContentControl)tabPageControls[tabPage][1];
                        contentControl.CloseOtherSplit();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Both halves' views are asked through CanDestroy. When the last docked page goes, the add
        /// button's click handler creates a default page, so at least one docked page is always
        /// there.
        /// </summary>
        private void CloseTabPage(NTabPage tabPage)
        {
            if (this.CanDestroy(tabPage))
            {
                this.ClearTabPage(tabPage);
                this.UpdateMenuState();

                if (this.GetDockedTab() == 0)
                {
                    this.addTabButton.DoClick();
                }
            }
        }

        public void InitializeWatchlist()
        {
            watchlistPanel.Initialize();
        }

        /// <summary>
        /// Walks the pages from last to first, asking each page's views, and stops at the first
        /// page whose view cancels. Pages earlier in the strip are then not asked.
        /// </summary>
        public void Destroy(ViewDestroyOptions options)
        {            
            for (var i = tab.TabPages.Count - 1; i > -1; i--)
            {
                var tabPage = tab.TabPages[i];
                var viewModel = (MainTabPageViewModel)tabPage.Tag;
                Destroy(options, tabPage);
                if (options.Cancel)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the destroy step over every page and reports whether no view cancelled.
        /// SwitchAccountPanel_AccountChanging uses this before switching accounts.
        /// </summary>
        private bool CanDestroy()
        {
            ViewDestroyOptions options = new ViewDestroyOptions();
            this.Destroy(options);
            return options.Cancel == false;
        }

        private bool CanDestroy(NTabPage tabPage)
        {            
            ViewDestroyOptions options = new ViewDestroyOptions();
            this.Destroy(options, tabPage);
            return options.Cancel == false;
        }

        /// <summary>
        /// Brings the page to front, so the user sees whichever view is being asked. The item being
        /// asked is made the selected item before its view is asked. The second half is only asked
        /// if the first did not cancel.
        /// </summary>
        private void Destroy(ViewDestroyOptions options, NTabPage tabPage)
        {
            var viewModel = (MainTabPageViewModel)tabPage.Tag;
            SelectTabPage(tabPage);
            if (viewModel.FirstItem.View != null)
            {
                viewModel.SelectedItem = viewModel.FirstItem;
                viewModel.FirstItem.CurrentView.Destroy(options);
            }
            if (!options.Cancel && viewModel.SecondItem.CurrentView != null)
            {
                viewModel.SelectedItem = viewModel.SecondItem;
                viewModel.SecondItem.CurrentView.Destroy(options);
            }
        }

        private bool CanDestroy(NTabPage tabPage, MainTabPageItemViewModel item)
        {
            ViewDestroyOptions options = new ViewDestroyOptions();
            this.Destroy(options, tabPage, item);
            return options.Cancel == false;
        }

        /// <summary>
        /// The page is selected only when the item has a view to ask, so an empty half causes no
        /// page switch.
        /// </summary>
        private void Destroy(ViewDestroyOptions options, NTabPage tabPage, MainTabPageItemViewModel item)
        {            
            if (item.CurrentView != null)
            {
                SelectTabPage(tabPage);
                item.CurrentView.Destroy(options);
            }
        }

        /// <summary>
        /// An undocked page cannot be selected in the strip, so its window is found by scanning the
        /// dictionary for the page and then selected through the window manager.
        /// </summary>
        private void SelectTabPage(NTabPage tabPage)
        {
            var viewModel = (MainTabPageViewModel)tabPage.Tag;
            if (viewModel.Docked)
            {
                tab.SelectedPage = tabPage;
            }
            else
            {
                foreach (var pair in undockedTabPages)
                {
                     if (pair.Value == tabPage)
                     {
                         ApplicationContext.Current.WindowManager.SelectWindow(pair.Key);
                         break;
                     }
                }
            }
        }
        /// <summary>
        /// After a split, one half is empty. That half is selected and filled with the default
        /// menu's view. When both halves already have menu items, nothing changes. UpdateTabPage
        /// ignores this before initialization.
        /// </summary>
        private void SelectTheRightTabPageItemAfterASplit(NTabPage tabPage)
        {
            var viewModel = (MainTabPageViewModel)tabPage.Tag;
            if(viewModel.FirstItem.MenuItem == null)
            {
                viewModel.SelectedItem = viewModel.FirstItem;
                UpdateTabPage(ApplicationContext.Current.Menu.DefaultMenu, tabPage);
            }
            else if (viewModel.SecondItem.MenuItem == null)
            {
                viewModel.SelectedItem = viewModel.SecondItem;
                UpdateTabPage(ApplicationContext.Current.Menu.DefaultMenu, tabPage);
            }
        }

        /// <summary>
        /// Keeps the direction's reversed order when switching to horizontal. A missing direction,
        /// TopDown or LeftToRight gives LeftToRight, and DownToTop or RightToLeft gives
        /// RightToLeft.
        /// </summary>
        private void SplitHorizontally()
        {
            var viewModel = (MainTabPageViewModel)tab.SelectedPage.Tag;
            if (viewModel.SplitDirection == null || viewModel.SplitDirection == ENHVDirection.TopDown || viewModel.SplitDirection == ENHVDirection.LeftToRight)
            {
                viewModel.SplitDirection = ENHVDirection.LeftToRight;
            }
            else
            {
                viewModel.SplitDirection = ENHVDirection.RightToLeft;
            }
                
            this.SelectTheRightTabPageItemAfterASplit(tab.SelectedPage);
        }

        /// <summary>
        /// The vertical counterpart. A missing direction, TopDown or LeftToRight gives TopDown, and
        /// the reversed directions give DownToTop.
        /// </summary>
        private void SplitVertically()
        {
            var viewModel = (MainTabPageViewModel)tab.SelectedPage.Tag;
            if (viewModel.SplitDirection == null || viewModel.SplitDirection == ENHVDirection.TopDown || viewModel.SplitDirection == ENHVDirection.LeftToRight)
            {
                viewModel.SplitDirection = ENHVDirection.TopDown;
            }
            else
            {
                viewModel.SplitDirection = ENHVDirection.DownToTop;
            }
                
            this.SelectTheRightTabPageItemAfterASplit(tab.SelectedPage);
        }

        /// <summary>
        /// Every menu item shown by any page, undocked pages included, is reset to normal. Then the
        /// selected docked page's items are marked active. The total-tabs count sent to analytics
        /// includes undocked pages.
        /// </summary>
        private void UpdateMenuState()
        {           
            ApplicationContext.Current.Menu.ClearMenuItemStates();
            for (var i = 0; i < tab.TabPages.Count; i++)
            {
                var viewModel = (MainTabPageViewModel)tab.TabPages[i].Tag;
                ApplicationContext.Current.Menu.SetNormal(viewModel.FirstItem.MenuItem);
                ApplicationContext.Current.Menu.SetNormal(viewModel.SecondItem.MenuItem);
            }
            if (tab.SelectedPage != null)
            {
                var viewModel = (MainTabPageViewModel)tab.SelectedPage.Tag;
                ApplicationContext.Current.Menu.SetActive(viewModel.FirstItem.MenuItem, false);
                ApplicationContext.Current.Menu.SetActive(viewModel.SecondItem.MenuItem, false);

                viewModel.SelectedItem.View.SendAnalytics();
            }

            ApplicationContext.Current.Analytics.SendEvent(Analytics.EventCategory.ApplicationState, "Total Tabs", Analytics.ActionType.Tabs, value: tab.TabPages.Count);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // Detaching the selection handler before the pages are removed means the page removals
            // below do not pause or resume views or refresh the menu.
            disposing = true;
            tab.SelectedTabPageChanged -= Tab_SelectedTabPageChanged;
            this.DisposeTabPages();
        }

        private void DisposeTabPages()
        {            
            // Docked pages are cleared first, then undocked windows are closed.
            DisposeDockedTabPages();
            DisposeUndockedTabPages();
        }

        /// <summary>
        /// Closing a window raises UndockedTabPage_Closed, which removes entries from
        /// undockedTabPages. Changing a dictionary while enumerating it throws, so the close calls
        /// are collected first and run afterwards. Those pages are still undocked, so the handler
        /// clears them.
        /// </summary>
        private void DisposeUndockedTabPages()
        {
            var undockedTabPagesClone = new List<Action>();
            foreach(var undockedTabPage in undockedTabPages)
            {
                undockedTabPagesClone.Add(()=> { undockedTabPage.Key.Close(); });
            }

            undockedTabPagesClone.ForEach(a => a.Invoke());
            this.undockedTabPages.Clear();
        }

        /// <summary>
        /// ClearTabPage removes the page, shifting the next page into index i, so i only moves past
        /// undocked pages, which are left to DisposeUndockedTabPages.
        /// </summary>
        private void DisposeDockedTabPages()
        {
            for (var i = 0; i < tab.TabPages.Count;)
            {
                var tabPage = tab.TabPages[i];
                var viewModel = (MainTabPageViewModel)tabPage.Tag;
                if (viewModel.Docked)
                {
                    this.ClearTabPage(tabPage);
                }
                else
                {
                    i++;
                }
            }
        }

        private int GetDockedTab()
        {
            var dockedTabCount = 0;
            for (var i = 0; i < tab.TabPages.Count; i++)
            {
                var viewModel = (MainTabPageViewModel)tab.TabPages[i].Tag;
                if (viewModel.Docked)
                {
                    dockedTabCount++;
                }
            }
            return dockedTabCount;
        }

        /// <summary>
        /// The fallback needs a selected docked page. The returned view model comes from whichever
        /// page was resolved.
        /// </summary>
        private MainTabPageViewModel GetCurrentTabOrUndockedTab(out NativeWindowViewModel selectedWindow, out NTabPage tabPage)
        {
            selectedWindow = ApplicationContext.Current.WindowManager.GetSelectedWindowModel();
            // An undocked window is resolved through undockedTabPages. A selected window that is
            // not one of the undocked tab windows falls back to the selected docked page.
            if (selectedWindow == null || !undockedTabPages.TryGetValue(selectedWindow, out tabPage))
            {
                selectedWindow = null;
                tabPage = tab.SelectedPage;
            }
            return (MainTabPageViewModel)tabPage.Tag;
        }

        /// <summary>
        /// Clears all pages, then adds one default page so the strip is not left empty.
        /// </summary>
        private void ClearTabPages()
        {
            this.DisposeTabPages();
            this.addTabButton.DoClick();
        }

        private void ClearDockedTabPages()
        {
            this.DisposeDockedTabPages();
            this.addTabButton.DoClick();
        }

        /// <summary>
        /// Removes the page's header and content controls if any were recorded, clears both halves
        /// and detaches the IsSplit handler before taking the page out of the strip. No views are
        /// asked here, so callers run CanDestroy first where that is needed.
        /// </summary>
        private void ClearTabPage(NTabPage tabPage)
        {            
            if (tabPageControls.TryGetValue(tabPage, out IList<IControl> controls))
            {
                if (controls != null)
                {
                    foreach (var control in controls)
                    {
                        this.RemoveControl(control);
                    }
                }
                this.tabPageControls.Remove(tabPage);
            }

            var viewModel = (MainTabPageViewModel)tabPage.Tag;
            viewModel.FirstItem.Clear();
            viewModel.SecondItem.Clear();
            viewModel.PropertyChanged -= TabPageViewModel_PropertyChanged;
            tab.TabPages.Remove(tabPage);
        }

        /// <summary>
        /// Gives the selected item the lowest copy number not already used by same-keyed items. The
        /// candidates run from 0 to the view count minus one. A split page counts two views, and a
        /// page being added counts one more. Example: adding a page for a menu item whose two open
        /// copies hold 0 and 1 gives a view count of 3 and candidates {0,1,2}, so it gets 2.
        /// </summary>
        public void SetCopyNumber(MainTabPageViewModel viewModel, bool isUpdate = true)
        {
            var itemWithDifferentKeys = new List<MainTabPageItemViewModel>();
            var selectedItemKey = GetkeyCopyNumber(viewModel.SelectedItem);
            var viewCount = 0;
            for (var i = 0; i < tab.TabPages.Count; i++)
            {
                var mtpViewModel = (MainTabPageViewModel)tab.TabPages[i].Tag;
                if (mtpViewModel.SelectedItem != viewModel.FirstItem && selectedItemKey.Equals(GetkeyCopyNumber(mtpViewModel.FirstItem)))
                {
                    itemWithDifferentKeys.Add(mtpViewModel.FirstItem);
                }
                if (mtpViewModel.SelectedItem != viewModel.SecondItem && selectedItemKey.Equals(GetkeyCopyNumber(mtpViewModel.SecondItem)))
                {
                    itemWithDifferentKeys.Add(mtpViewModel.SecondItem);
                }

                viewCount = mtpViewModel.IsSplit ? viewCount + 2 : viewCount + 1;
            }

            if (!isUpdate)
            {
                viewCount++;
            }

            var validCopyNumbers = Enumerable.Range(0, viewCount);

            // Items with no number count as holding 0. If every candidate is taken, FirstOrDefault
            // yields 0.
            var numbersDifference = validCopyNumbers.Except(itemWithDifferentKeys.Select(x =>x.CopyNumber.GetValueOrDefault(0)));

            // While a split page is restored before initialization, both halves are numbered. The
            // first gets the lowest free number and the second gets that number plus one, and the
            // second half is left as the selected item.
            if(!IsInitialized && viewModel.IsSplit)
            {
                viewModel.SelectedItem = viewModel.FirstItem;
                viewModel.SelectedItem.CopyNumber = numbersDifference.FirstOrDefault();

                viewModel.SelectedItem = viewModel.SecondItem;
                viewModel.SelectedItem.CopyNumber = viewModel.FirstItem.CopyNumber + 1;
            }
            else
            {
                viewModel.SelectedItem.CopyNumber = numbersDifference.FirstOrDefault();
            }          
        }

        /// <summary>
        /// Items are grouped by their menu item. An item with no menu item is grouped by its view's
        /// runtime type, and the key is null when the item has neither.
        /// </summary>
        internal static object GetkeyCopyNumber(MainTabPageItemViewModel item)
        {
            return (object)item.MenuItem ?? item.View?.GetType();
        }

        /// <summary>
        /// The old index is range-checked because the old page may already have been removed. The
        /// top view of each of the old page's halves is paused. On the new page, only views that
        /// are paused are resumed. A new index of -1 falls back to the first page. The menu is
        /// refreshed even when no pages remain.
        /// </summary>
        private void Tab_SelectedTabPageChanged(object sender, SelectedTabPageChangeEventArgs arg)
        {
            if (tab.TabPages.Count > 0)
            {
                int oldItemIndex = (int)arg.OldValue;
                if (oldItemIndex > -1 && oldItemIndex < tab.TabPages.Count)
                {
                    var oldTabViewModel = (MainTabPageViewModel)tab.TabPages[oldItemIndex].Tag;
                    oldTabViewModel.FirstItem.View?.Navigation.PeekView().Pause();
                    oldTabViewModel.SecondItem.View?.Navigation.PeekView().Pause();
                }                
                int newItemIndex = (int)arg.NewValue;
                var newTabViewModel = newItemIndex > -1
                    ? (MainTabPageViewModel)tab.TabPages[newItemIndex].Tag
                    : (MainTabPageViewModel)tab.TabPages[0].Tag;
                if (newTabViewModel.FirstItem.View?.Navigation.PeekView().State == ContentWidgetState.Pause)
                {
                    newTabViewModel.FirstItem.View?.Navigation.PeekView().Resume(ENWindowResult.Yes);
                }
                if (newTabViewModel.SecondItem.View?.Navigation.PeekView().State == ContentWidgetState.Pause)
                {
                    newTabViewModel.SecondItem.View?.Navigation.PeekView().Resume(ENWindowResult.Yes);
                }
            }
            
            this.UpdateMenuState();
        }

        /// <summary>
        /// Only IsSplit changes matter. A docked page refreshes this control's menu state. An
        /// undocked page asks its window's view to refresh, with the window found by matching view
        /// models. The split-page count is then sent to analytics.
        /// </summary>
        private void TabPageViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSplit")
            {
                var viewModel = (MainTabPageViewModel)sender;
                if (viewModel.Docked)
                {
                    this.UpdateMenuState();
                }
                else
                {
                    ((UndockMainTabPageView)undockedTabPages.FirstOrDefault(kvp => (MainTabPageViewModel)kvp.Value.Tag == viewModel).Key.Content).UpdateMenuState();
                }

                int numerOfSplitTabs = GetNumberOfSplitTabs(tab.TabPages);
                ApplicationContext.Current.Analytics.SendEvent(Analytics.EventCategory.ApplicationState, "Total Split Tabs", Analytics.ActionType.Tabs, value: numerOfSplitTabs);
            }
        }

        private int GetNumberOfSplitTabs(NTabPageCollection tabPages)
        {
            if (tabPages.Count == 0)
            {
                return 0;
            }
            var numberOfSplit = 0;
            for (var i = 0; i < tabPages.Count; i++)
            {
                if (((MainTabPageViewModel)tabPages[i].Tag).IsSplit)
                {
                    numberOfSplit++;
                }
            }
            return numberOfSplit;
        }

        /// <summary>
        /// Also run by addTabButton.DoClick from several methods, so those automatic default pages
        /// still respect the tab cap.
        /// </summary>
        private void AddTabButton_Click(NEventArgs arg)
        {
            this.AddTabPage(ApplicationContext.Current.Menu.DefaultMenu);
        }

        private void SwitchAccountPanel_SwitchAccountClosed(object sender, EventArgs e)
        {
            this.switchAccountButton.Visibility = ENVisibility.Visible;
        }

        private void WatchlistPanel_WatchlistClosed(object sender, EventArgs e)
        {
            this.watchlistButton.Visibility = ENVisibility.Visible;
        }

        /// <summary>
        /// The switch goes ahead only if every view accepts being destroyed. The tab layout and
        /// floating windows are saved before the pages are disposed. Any refusal cancels the switch
        /// and leaves all pages in place.
        /// </summary>
        private void SwitchAccountPanel_AccountChanging(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.CanDestroy())
            {
                SetTabOperatorSpace();
                IEnumerable<WindowCustomization> floatingWindows = ApplicationContext.Current.WindowManager.GetFloatingWindowOperatorSpace();
                ApplicationContext.Current.OperatorService.SetFloatingWindowOperatorSpace(floatingWindows);
                this.DisposeTabPages();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Subscribers are notified before the layout is rebuilt from the operator space's stored
        /// tabs, along with the floating windows, cleared events and the watchlist.
        /// </summary>
        private void SwitchAccountPanel_AccountChanged(object sender, Main.AccountChangedEventArgs e)
        {
            AccountChanged?.Invoke(sender, e);
            LoadOperatorSpace(ApplicationContext.Current.OperatorSpace.Tabs);
            IList<WindowCustomization> floatingWindows = ApplicationContext.Current.OperatorSpace.FloatingWindows.ToList();
            ApplicationContext.Current.WindowManager.LoadOperatorSpaceFloatingWindows(floatingWindows);
            ApplicationContext.Current.EventsViewModel?.ClearEvents();
            this.InitializeWatchlist();
        }

        /// <summary>
        /// The button stays hidden while the panel is open. SwitchAccountPanel_SwitchAccountClosed
        /// shows it again.
        /// </summary>
        private void SwitchAccountButton_Click(NEventArgs arg)
        {
            this.switchAccountButton.Visibility = ENVisibility.Collapsed;
            this.switchAccountPanel.OpenSwitchAccountPanel();
        }
        
        /// <summary>
        /// Hidden while the watchlist is open, and shown again by WatchlistPanel_WatchlistClosed.
        /// </summary>
        private void WatchlistButton_Click(object sender, EventArgs args)
        {
            watchlistButton.Visibility = ENVisibility.Collapsed;
            watchlistPanel.OpenWatchlistPanel();
        }

        /// <summary>
        /// Each split option is enabled only when the page is not already split in that
        /// orientation. The close-all and close-others options need more than one page, and
        /// dock-all needs an undocked window. The menu is rebuilt on every open from the fixed
        /// items plus one checkable entry per page, undocked ones included, with the page kept in
        /// Tag.
        /// </summary>
        private void MoreButton_Click(NEventArgs arg)
        {
            var viewModel = (MainTabPageViewModel)tab.SelectedPage.Tag;
            splitHorizontalMenuItem.Enabled = viewModel.SplitDirection != ENHVDirection.LeftToRight && viewModel.SplitDirection != ENHVDirection.RightToLeft;
            splitVerticalMenuItem.Enabled = viewModel.SplitDirection != ENHVDirection.TopDown && viewModel.SplitDirection != ENHVDirection.DownToTop;
            closeOtherTabMenuItem.Enabled = tab.TabPages.Count > 1;
            closeAllTabMenuItem.Enabled = tab.TabPages.Count > 1;
            dockAllTabMenuItem.Enabled = undockedTabPages.Count > 0;

            List<ContextMenuItemModelBase> dockedTabMenuItems = new List<ContextMenuItemModelBase>();
            for (var i = 0; i < tab.TabPages.Count; i++)
            {
                var tabPage = tab.TabPages[i];
                var tabViewModel = (MainTabPageViewModel)tabPage.Tag;
                dockedTabMenuItems.Add(new ContextMenuItemModel(tabViewModel.Title) { Tag = tabPage, IsChecked = tab.SelectedPage == tabPage });
            }

            moreContextMenu.MenuItems = moreContextMenuItems.Concat(dockedTabMenuItems);
            moreContextMenu.ShowContextMenuOnObject((NWidget)arg.CurrentTargetNode, ContextMenuControl.ContextMenuPositionEnum.Right);
        }

        private void MoreContextMenu_Click(object sender, ContextMenuEventArgs e)
        {
            if (e.Item == splitHorizontalMenuItem)
            {
                SplitHorizontally();
            }
            else if (e.Item == splitVerticalMenuItem)
            {
                SplitVertically();
            }
            else if (e.Item == closeTabMenuItem)
            {
                CloseCurrentTabPage();
            }
            else if (e.Item == closeAllTabMenuItem)
            {
                CloseAllDockedTabPages();
            }            
            else if (e.Item == closeOtherTabMenuItem)
            {
                CloseOtherDockedTabPages();
            }
            else if(e.Item == dockAllTabMenuItem)
            {
                // Each page is marked docked before its window closes, so UndockedTabPage_Closed
                // puts it back into the strip. The closes are deferred because each one removes an
                // entry from undockedTabPages.
                var undockedTabPagesClone = new List<Action>();
                foreach (var undockedTabPage in undockedTabPages)
                {
                    ((MainTabPageViewModel)undockedTabPage.Value.Tag).Docked = true;
                    undockedTabPagesClone.Add(() => { undockedTabPage.Key.Close(); });
                }
                foreach (var action in undockedTabPagesClone)
                {
                    action.Invoke();
                }
            }
            else
            {                
                // Any other entry is a per-page item from MoreButton_Click. For an undocked page,
                // SelectTabPage has already selected its window, which is then activated.
                var tabPage = e.Item.Tag as NTabPage;
                if (tabPage != null)
                {
                    SelectTabPage(tabPage);
                    var viewModel = (MainTabPageViewModel)tabPage.Tag;
                    if (!viewModel.Docked)
                    {
                        ApplicationContext.Current.WindowManager.GetSelectedWindow().Activate();
                    }
                }
            }
        }

        private void MenuItem_Click(object sender, MenuItem e)
        {
            this.UpdateCurrentTabPage(e);
        }

        /// <summary>
        /// The page is found from the clicked header node. The orientation is switched first, then
        /// the empty half is filled.
        /// </summary>
        private void SplitButton_Click(NEventArgs arg)
        {
            var tabPage = arg.TargetNode.GetFirstAncestorOfType<NTabPage>();
            if (tabPage != null)
            {
                var viewModel = (MainTabPageViewModel)tabPage.Tag;
                viewModel.SwitchSplitOrientation();
                SelectTheRightTabPageItemAfterASplit(tabPage);

                var button = (NButton)arg.CurrentTargetNode;
            }
        }

        /// <summary>
        /// Matches by reference on the page's Tag. Returns null when no page holds the view model.
        /// </summary>
        public NTabPage GetTabPage(MainTabPageViewModel viewModel)
        {
            return tab.TabPages
                .ToEnumerable()
                .FirstOrDefault(tabPage => tabPage.Tag == viewModel);
        }

        /// <summary>
        /// Fills the empty half first and then switches the orientation.
        /// </summary>
        public void SplitTabPage(MainTabPageViewModel viewModel)
        {
            var tabPage = GetTabPage(viewModel);
            if (tabPage != null)
            {
                SelectTheRightTabPageItemAfterASplit(tabPage);
                viewModel.SwitchSplitOrientation();
            }            
        }

        private void UndockButton_Click(NEventArgs arg)
        {
            arg.Cancel = true; // This prevents the 'Active' state to be removed after pressing the undock button.
            var tabPage = arg.TargetNode.GetFirstAncestorOfType<NTabPage>();
            if (tabPage != null)
            {
                this.UndockTabPage(tabPage);
                this.VerifyAddAndUndockButton();
            }
        }

        /// <summary>
        /// A manual undock opens at 1024 by 768, with a minimum of 450 by 600. The window view
        /// reuses the page's existing header and content controls.
        /// </summary>
        private void UndockTabPage(NTabPage tabPage)
        {
            var viewModel = (MainTabPageViewModel)tabPage.Tag;
            viewModel.WindowModel = new NativeWindowViewModel(() => new UndockMainTabPageView(viewModel, (MainTabPageHeaderControl)tabPageControls[tabPage][0], (MainTabPageContentControl)tabPageControls[tabPage][1]))
            {
                Width = 1024,
                Height = 768,
                MinWidth = 450,
                MinHeight = 600,
            };

            UndockTabPageIntern(tabPage);
        }

        /// <summary>
        /// The page stays in tab.TabPages and is also put in RemovedTabPages. If this leaves no
        /// docked page after initialization, a default page is added and selected. Otherwise the
        /// page leaves the selection history, and the most recent remaining entry, or the first
        /// page, is selected. During LoadOperatorSpace no default page is added.
        /// </summary>
        private void UndockTabPageIntern(NTabPage tabPage)
        {
            var viewModel = (MainTabPageViewModel)tabPage.Tag;
            viewModel.WindowModel.TitleBar.HasCloseButton = true;
            viewModel.WindowModel.TitleBar.HasMaximizeButton = true;
            viewModel.WindowModel.TitleBar.HasMinimizeButton = true;
            viewModel.WindowModel.TitleBar.HasDockButton = true;
            viewModel.WindowModel.TitleBar.HasSplitButton = true;
            viewModel.WindowModel.Closed += UndockedTabPage_Closed;
            viewModel.WindowModel.Closing += UndockedTabPage_Closing;
            this.undockedTabPages.Add(viewModel.WindowModel, tabPage);
            viewModel.Docked = false;
            tab.RemovedTabPages.Add(tabPage);

            if (this.IsInitialized && this.GetDockedTab() == 0)
            {
                this.addTabButton.DoClick();
            }
            else
            {
                tab.History.Remove(tabPage);
                tab.SelectedPage = tab.History.Any() ? tab.History.Peek() : tab.TabPages[0];
            }

            VerifyAddAndUndockButton();

            ApplicationContext.Current.Analytics.SendEvent(Analytics.EventCategory.ApplicationState, "Undocked Tabs", Analytics.ActionType.Tabs, value: this.undockedTabPages.Count);
            ApplicationContext.Current.WindowManager.Show(viewModel.WindowModel);
        }

        /// <summary>
        /// Skipped during disposal. A window that closes while its page is still undocked discards
        /// the page, so its views are asked first and a refusal keeps the window open. Windows
        /// closed for docking have Docked set to true and are not asked.
        /// </summary>
        private void UndockedTabPage_Closing(object sender, NativeWindowClosingEventArgs e)
        {
            if (disposing)
            {
                return;
            }
            var tabPage = this.undockedTabPages[e.ViewModel];
            var viewModel = (MainTabPageViewModel)tabPage.Tag;
            if (viewModel.Docked == false)
            {
                e.Cancel = !this.CanDestroy(tabPage);
            }
        }

        /// <summary>
        /// Windows not in undockedTabPages are ignored. A page that is still undocked is cleared. A
        /// page marked docked gets its header and content widgets back from the window, leaves
        /// RemovedTabPages and is selected. In both cases the mapping is then dropped.
        /// </summary>
        private void UndockedTabPage_Closed(object sender, NativeWindowClosedEventArgs e)
        {                        
            if (this.undockedTabPages.ContainsKey(e.ViewModel) == false)
            {
                return;
            }

            var tabPage = this.undockedTabPages[e.ViewModel];
            var viewModel = (MainTabPageViewModel)tabPage.Tag;
            if (viewModel.Docked == false)
            {
                this.ClearTabPage(tabPage);
            }
            else
            {
                var controls = tabPageControls[tabPage];
                var header = controls[0];
                var content = controls[1];

                // The widgets need to be removed manually from their parents because they are set to null
                // after being disposed in the 'undocked' version of the MainTabPage. If we don't do the
                // following then we get a 'child cannot be added to a parent that is being disposed' error.
                header.GetWidget().RemoveFromParent();
                tab.RemovedTabPages.Remove(tabPage);
                tabPage.Header.Content = header.GetWidget();
                content.GetWidget().RemoveFromParent();
                tabPage.Content = content.GetWidget();
               
                SelectTabPage(tabPage);
            }

            this.undockedTabPages.Remove(e.ViewModel);
            VerifyAddAndUndockButton();
        }

        private void CloseButton_Click(NEventArgs arg)
        {
            var tabPage = arg.TargetNode.GetFirstAncestorOfType<NTabPage>();
            if (tabPage != null)
            {
                this.CloseTabPage(tabPage);
            }
        }

        /// <summary>
        /// The switch-account button and panel are included only while the near widget is visible;
        /// SwitchAccountPanel_SwitchAccountEmpty collapses it. Each page becomes a child, and the
        /// selected one is also recorded as SelectedDockedTab.
        /// </summary>
        public override TestableContainer GetTestableContainer()
        {
            var container = new MainTabTestableContainer("MainTab", this);

            if (this.nearWidget.Visibility != ENVisibility.Collapsed)
            {
                container.Widgets.Add(this.switchAccountButton);            
                container.Children.Add(this.switchAccountPanel.GetTestableContainer());
            }

            container.Widgets.Add(this.addTabButton);
            container.Widgets.Add(this.moreButton);

            
            for (var i = 0; i < tab.TabPages.Count; i++)
            {
                var tabPage = tab.TabPages[i];

                var tabPageContainer = new TabPageTestableContainer((MainTabPageViewModel)tabPage.Tag, this.tabPageControls[tabPage]);
                container.Children.Add(tabPageContainer);

                if (tabPage == tab.SelectedPage)
                {
                    container.SelectedDockedTab = tabPageContainer;
                }
            }

            return container;
        }

        /// <summary>
        /// Attached by LoadOperatorSpace, so the add and undock buttons follow every page insertion
        /// after loading.
        /// </summary>
        private void TabPages_ChildInserted(NInsertChildEventArgs args)
        {
            this.VerifyAddAndUndockButton();
        }

        private void TabPages_ChildRemoved(NRemoveChildEventArgs args)
        {
            this.VerifyAddAndUndockButton();
        }

        /// <summary>
        /// The add button is enabled only below MaxTabs, and then every page's undock button is
        /// rechecked.
        /// </summary>
        private void VerifyAddAndUndockButton()
        {
            this.addTabButton.Enabled = this.CanAddTab();

            this.VerifyAllUndockButtons();
        }

        private bool CanAddTab()
        {
            return this.tab.TabPages.Count < MaxTabs;
        }

        /// <summary>
        /// At the cap, undocking the only docked page would make UndockTabPageIntern request a
        /// default page, which CanAddTab refuses. Its undock button is therefore disabled in that
        /// one case. Pages with no recorded controls are skipped.
        /// </summary>
        private void VerifyAllUndockButtons()
        {
            var index = 0;
            var totalTabPages = tab.TabPages.Count;
            var undockedCount = undockedTabPages.Count;
            foreach (var tabPage in tab.TabPages.ToEnumerable())
            {
                if (this.tabPageControls.ContainsKey(tabPage))
                {
                    var headerControl = (MainTabPageHeaderControl)this.tabPageControls[tabPage][0];
                    var viewModel = tabPage.Tag as MainTabPageViewModel;
                    if (tab.TabPages.Count == MaxTabs
                        && (totalTabPages - undockedCount == 1
                        && viewModel.Docked)
                    )
                        headerControl.UndockButton.Enabled = false;
                    else
                        headerControl.UndockButton.Enabled = tab.TabPages.Count <= MaxTabs;
                }
                index++;
            }
        }

        /// <summary>
        /// Lays out the switch-account panel at the top, the tab strip in the centre and the
        /// watchlist on the right. The switch-account button sits before the tabs and is enabled
        /// only with full switch-account rights. The add, more and watchlist buttons are stacked
        /// after the tabs. The more menu is built last.
        /// </summary>
        private void InitializeComponents()
        {
            container = new NDockPanel() { UserClass = "TabsContainer" };

            switchAccountPanel = this.CreateControl(() => new Main.SwitchAccountControl());
            switchAccountPanel.SwitchAccountClosed += SwitchAccountPanel_SwitchAccountClosed;            
            switchAccountPanel.AccountChanged += SwitchAccountPanel_AccountChanged;
            switchAccountPanel.AccountChanging += SwitchAccountPanel_AccountChanging;
            switchAccountPanel.SwitchAccountEmpty += SwitchAccountPanel_SwitchAccountEmpty;
            container.Add(this.switchAccountPanel, ENDockArea.Top);

            tab = new CTab();
            tab.SelectedTabPageChanged += Tab_SelectedTabPageChanged;
            container.Add(this.tab, ENDockArea.Center);

            watchlistPanel = CreateControl(() => new Main.Watchlist.Controls.WatchlistControl());
            watchlistPanel.WatchlistClosed += WatchlistPanel_WatchlistClosed;
            container.Add(this.watchlistPanel, ENDockArea.Right);
            
            nearWidget = new NStackPanel();
            tab.NearWidget = nearWidget;
            switchAccountButton = new CLabelImageButton(CResources.Image_Various_align_left_normal_png)
            {
                NormalImageAlpha30 = CResources.Image_Various_align_left_normal_30_png,
                UserClass = "TabSwitchButton",
                Enabled = ApplicationContext.Current.SmartService.Operator.SwitchAccountRight == Renvenor.Entrapass.SmartService.Client.Business.Models.AccessSimpleRights.All
            };
            switchAccountButton.Click += SwitchAccountButton_Click;
            nearWidget.Add(this.switchAccountButton);

            farWidget = new NStackPanel { Direction = ENHVDirection.TopDown };
            tab.FarWidget = farWidget;
            addTabButton = new CLabelSecondaryImageButton(CResources.Image_Various_plus_inverse_png)
            {                
                InverseImageAlpha30 = CResources.Image_Various_plus_inverse_30_png,
                InverseImage = CResources.Image_Various_plus_inverse_png,
                UserClass = "TabAddNewButton",                
            };
            this.addTabButton.Click += AddTabButton_Click;
            this.farWidget.Add(this.addTabButton);
            

            moreButton = new CLabelImageButton(CResources.Image_Various_chevron_down_normal_png)
            {
                NormalImageAlpha30 = CResources.Image_Various_chevron_down_normal_30_png,
                UserClass = "TabActionButton",
            };            
            moreButton.AddUserClass("TabMoreButton");
            moreButton.Click += MoreButton_Click;
            farWidget.Add(this.moreButton);

            watchlistButton = CreateControl(() => new Main.Watchlist.Controls.WatchlistButtonControl(false));
            watchlistButton.Click += WatchlistButton_Click;
            farWidget.Add(this.watchlistButton);

            InitializeMoreContextMenu();
        }

        /// <summary>
        /// Collapsing the near widget also drops the switch-account entries from
        /// GetTestableContainer.
        /// </summary>
        private void SwitchAccountPanel_SwitchAccountEmpty(object sender, EventArgs e)
        {
            this.nearWidget.Visibility = ENVisibility.Collapsed;
        }

        /// <summary>
        /// Builds the fixed entries once. The trailing separator divides them from the per-page
        /// entries that MoreButton_Click appends each time the menu opens. MoreContextMenu_Click
        /// recognises the fixed entries by reference.
        /// </summary>
        private void InitializeMoreContextMenu()
        {
            moreContextMenuItems = new List<ContextMenuItemModelBase>();
            splitHorizontalMenuItem = new ContextMenuItemModel(SR.SplitTabHorizontally);
            splitVerticalMenuItem = new ContextMenuItemModel(SR.SplitTabVertically);
            closeTabMenuItem = new ContextMenuItemModel(SR.CloseTab);
            closeAllTabMenuItem = new ContextMenuItemModel(SR.CloseAllTabs);
            closeOtherTabMenuItem = new ContextMenuItemModel(SR.CloseOtherTabs);
            dockAllTabMenuItem = new ContextMenuItemModel(SR.DockAll);

            moreContextMenuItems.Add(splitHorizontalMenuItem);
            moreContextMenuItems.Add(splitVerticalMenuItem);
            moreContextMenuItems.Add(new ContextMenuSeperatorModel());
            moreContextMenuItems.Add(closeTabMenuItem);
            moreContextMenuItems.Add(closeAllTabMenuItem);
            moreContextMenuItems.Add(closeOtherTabMenuItem);
            moreContextMenuItems.Add(new ContextMenuSeperatorModel());
            moreContextMenuItems.Add(dockAllTabMenuItem);
            moreContextMenuItems.Add(new ContextMenuSeperatorModel());
            moreContextMenu = CreateControl(() => new ContextMenuControl());
            moreContextMenu.EnableScroll = true;
            moreContextMenu.MenuItems = moreContextMenuItems;
            moreContextMenu.Click += MoreContextMenu_Click;
        }
    }
}
