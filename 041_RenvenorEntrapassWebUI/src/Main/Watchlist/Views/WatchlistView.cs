/*
 * Watchlist tab with two sections chosen by header buttons: the event feed and the manage panel,
 * held in a single-visible panel at indices 0 and 1. The constructor builds the header; Created
 * builds the center panel, wires the button commands, creates the shared WatchlistViewModel with
 * the context menus, and adds a ManageEventsControl and an EventListControl bound to it. Switching
 * sections moves the "Active" style class between the buttons and drives the shared new-event
 * counter: the manage section turns counting on, the event section resets it and turns it off.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Views
{
    public class WatchlistView : TabViewBase
    {
        public const bool DefaultModal = false;
        public const bool DefaultOkCancel = false;
        public const double DefaultWidth = 280;
        public const double DefaultHeight = 685;
        public const double DefaultMinHeight = 450;
        public const double DefaultMaxWidth = 450;
        public const double DefaultMinWidth = 280;
        private WatchlistViewModel viewModel;

        private CSectionButton viewButton;
        private CSectionButton manageButton;
        private NStackPanel headerPanel;
        private NSingleVisiblePanel centerPanel;
        /// <summary>
        /// These hosts exist from construction, so InitializeScrollableContent can place them in
        /// the center panel before their child controls are created.
        /// </summary>
        private NStackPanel eventControl = new NStackPanel() { VerticalPlacement = ENVerticalPlacement.Fill, HorizontalPlacement = ENHorizontalPlacement.Fill, FillMode = ENStackFillMode.Fair };

        private NStackPanel manageControl = new NStackPanel() { VerticalPlacement = ENVerticalPlacement.Fill, HorizontalPlacement = ENHorizontalPlacement.Fill };
        

        public WatchlistView() 
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Main, ViewSubSection.Watchlist))
        {
            IsScrollable = false;
            Title = Resources.SR.Watchlist;
            InitializeComponents();
        }

        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);
            // Besides the base handling, marks the content as resumed when a child window returns.
            State = ContentWidgetState.Resume;
        }

        public override void Created()
        {
            base.Created();
            InitializeScrollableContent();
            InitializeBindings();

            // Both child controls receive this one instance, so the event feed and the manage
            // panel share visibility flags and context menus.
            viewModel = new WatchlistViewModel
            {
                ContextMenus = GetContextMenus()
            };
            
            manageControl.Add(CreateControl(() => new ManageEventsControl(viewModel)));
            eventControl.Add(CreateControl(() => new EventListControl(viewModel)));
        }

        private void InitializeBindings()
        {
            Command(viewModel, m => () => ShowEvent()).ClickOn(viewButton, true);
            Command(viewModel, m => () => ShowManage()).ClickOn(manageButton, true);
        }

        private void ShowEvent()
        {
            IsBusy = true;
            // Index 0 is eventControl, added first in InitializeScrollableContent.
            centerPanel.VisibleIndex = 0;
            viewButton?.AddUserClass("Active", false);
            manageButton?.RemoveUserClass("Active");
            IsBusy = false;

            // Showing the feed clears the new-event counter, since index 0 is now visible.
            UpdateNewEventCount();
        }

        private void ShowManage()
        {
            IsBusy = true;
            centerPanel.VisibleIndex = 1;
            viewButton?.RemoveUserClass("Active");
            manageButton?.AddUserClass("Active", false);
            IsBusy = false;

            // Turns counting back on while the feed is hidden; UpdateNewEventCount turns it off
            // again once index 0 shows.
            ApplicationContext.Current.EventsViewModel.CountNewEvents = true;
        }

        public override NWidget GetCenterWidget()
        {
            return centerPanel;
        }

        public override NWidget GetTopWidget()
        {
            return headerPanel;
        }

        public void UpdateNewEventCount()
        {
            // Only clears while the event section (index 0) is visible; while the manage section
            // shows, the counter and counting are left as they are.
            if (centerPanel.VisibleIndex == 0)
            {
                ApplicationContext.Current.EventsViewModel.NewEventCount = 0;
                ApplicationContext.Current.EventsViewModel.CountNewEvents = false;
            }
        }

        private void InitializeComponents()
        {
            viewButton = new CSectionButton(Resources.SR.View);
            // The view section starts styled as active, matching the event section at index 0.
            viewButton?.AddUserClass("Active", false);
            manageButton = new CSectionButton(Resources.SR.Manage);

            headerPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Equal,
                UserClass = "WatchListHeaderPanel",
            };
                
            headerPanel.Add(viewButton);
            headerPanel.Add(manageButton);
        }

        private void InitializeScrollableContent()
        {
            centerPanel = new NSingleVisiblePanel
            {
                UserClass = "WatchListCenterPanel",
            };

            centerPanel.Add(eventControl);
            centerPanel.Add(manageControl);
        }
    }
}
