/*
 * Builds a collapsible watchlist pane with a header holding a title and a close button, a
 * View/Manage tab row, and a single-visible center panel that shows either the event list or the
 * manage page. Switching tabs and opening or closing the pane update the shared events view
 * model's counting flags, so new events are counted while the event list is not on screen and the
 * count is cleared when it is. The watchlist view model and both child controls are created lazily
 * by Initialize on the first OpenWatchlistPanel call; calling Initialize again rebuilds them.
 */
using System;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Views;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls
{
    public class WatchlistControl : ControlBase
    {
        /// <summary>
        /// Null until Initialize runs; OpenWatchlistPanel relies on that to build the child
        /// controls on first open.
        /// </summary>
        private WatchlistViewModel viewModel = null!;

        private NStackPanel watchlistPanel = null!;
        private CSectionButton viewButton = null!;
        private CSectionButton manageButton = null!;

        private NStackPanel headerPanel = null!;
        private NStackPanel watchlistHeaderPanel = null!;
        private NSingleVisiblePanel centerPanel = null!;

        /// <summary>
        /// Both are recreated by each Initialize call, which disposes the previous instances first.
        /// </summary>
        private ManageEventsControl? manageControl;
        private EventListControl? eventControl;

        private NStackPanel eventPanel = null!;
        private NStackPanel managePanel = null!;
        private CH3Label watchListTitle = null!;
        /// <summary>
        /// Inverse-coloured watchlist button whose Click closes the pane.
        /// </summary>
        private WatchlistButtonControl? closePanel;

        public WatchlistControl()
        {
            this.InitializeComponents();
            this.InitializeBindings();
        }

        public event EventHandler? WatchlistClosed; 

        public override void Created()
        {
            base.Created();
        }

        private void InitializeBindings()
        {
            this.Command(this.viewModel, 
                m => () =>
                {
                    this.ShowEvent();
                })
                .ClickOn(this.viewButton);

            this.Command(this.viewModel,
                    m => () =>
                    {
                        this.ShowManage();
                    })
                .ClickOn(this.manageButton);
        }

        /// <summary>
        /// Shows page 0 and then clears the new-event count, since the events are now in view.
        /// </summary>
        private void ShowEvent()
        {
            this.IsBusy = true;

            this.centerPanel.VisibleIndex = 0;
            this.viewButton?.AddUserClass("Active");
            this.manageButton?.RemoveUserClass("Active");

            this.IsBusy = false;

            this.UpdateNewEventCount();
        }

        private void ShowManage()
        {
            this.IsBusy = true;

            this.centerPanel.VisibleIndex = 1;
            this.viewButton?.RemoveUserClass("Active");
            this.manageButton?.AddUserClass("Active");

            this.IsBusy = false;

            // While the manage page is shown, new events are counted again.
            ApplicationContext.Current.EventsViewModel.CountNewEvents = true;
        }

        public void UpdateNewEventCount()
        {
            // Only the event list page resets the count; when the pane is on the manage page, the
            // existing count is kept.
            if (this.centerPanel.VisibleIndex == 0)
            {
                ApplicationContext.Current.EventsViewModel.NewEventCount = 0;
                ApplicationContext.Current.EventsViewModel.CountNewEvents = false;
            }
        }

        /// <summary>
        /// The sender passed on to WatchlistClosed is the close button that raised Click, not this
        /// control.
        /// </summary>
        private void ClosePanel(object sender, EventArgs args)
        {
            // Closing turns counting back on, so events that arrive while the pane is hidden show
            // up in the pill.
            this.watchlistPanel.Visibility = ENVisibility.Collapsed;
            ApplicationContext.Current.EventsViewModel.WatchListIsOpen = false;
            ApplicationContext.Current.EventsViewModel.CountNewEvents = true;
            this.WatchlistClosed?.Invoke(sender, args);
        }

        public override NWidget GetWidget()
        {
            return this.watchlistPanel;
        }

        public void Initialize()
        {
            // Each call replaces the view model, disposes and removes the old children and builds
            // new ones bound to the new model; the panels have to exist already, so
            // InitializeComponents must have run.
            this.viewModel = new WatchlistViewModel { ContextMenus = new HardwareSetup.ContextMenus.ContextMenus() };
            this.manageControl?.Dispose();
            this.eventControl?.Dispose();
            this.managePanel?.Clear();
            this.eventPanel?.Clear();

            this.manageControl = this.CreateControl(() => new ManageEventsControl(this.viewModel));
            this.eventControl = this.CreateControl(() => new EventListControl(this.viewModel));

            this.managePanel.Add(this.manageControl);
            this.eventPanel.Add(this.eventControl);
        }

        public void OpenWatchlistPanel()
        {
            this.watchlistPanel.Visibility = ENVisibility.Visible;
            ApplicationContext.Current.EventsViewModel.WatchListIsOpen = true;
            // Runs before the lazy Initialize, so on the first open the count is still reset if
            // the event list page is showing.
            this.UpdateNewEventCount();

            if (this.viewModel == null)
            {
                this.Initialize();
            }
        }

        private void InitializeComponents()
        {
            // Starts collapsed; OpenWatchlistPanel shows it and ClosePanel collapses it again.
            this.watchlistPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Fit,
                FitMode = ENStackFitMode.First,
                Visibility = ENVisibility.Collapsed
            };
            this.watchlistPanel.AddUserClass("WatchListContainer");

            this.headerPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.DistributeExtraNotDockFirst,
                UserClass = "Dark"
            };
            this.headerPanel.AddUserClass("WatchListHeaderFirstLine");

            this.watchListTitle = new CH3Label(SR.Watchlist);

            // The inverse button uses the dark alert background and the inverse eye icons.
            this.closePanel = this.CreateControl(() => new WatchlistButtonControl(true));
            this.closePanel.Click += this.ClosePanel;

            this.headerPanel.Add(this.watchListTitle);
            this.headerPanel.Add(this.closePanel);

            this.viewButton = new CSectionButton(SR.View);
            // The view tab starts Active, matching the event list as page 0.
            this.viewButton?.AddUserClass("Active");


            this.manageButton = new CSectionButton(SR.Manage);

            this.watchlistHeaderPanel = new NStackPanel
            {
                Direction=(ENHVDirection.LeftToRight),
                FillMode = (ENStackFillMode.DistributeSized),
                UserClass = ("WatchListHeaderPanel")
            };

            this.watchlistHeaderPanel.Add(this.viewButton);
            this.watchlistHeaderPanel.Add(this.manageButton);

            this.centerPanel = new NSingleVisiblePanel
            {
                UserClass = "WatchListCenterPanel"
            };

            this.eventPanel = new NStackPanel()
            {
                    VerticalPlacement = ENVerticalPlacement.Fit,
                    HorizontalPlacement =(ENHorizontalPlacement.Fit),
                    FillMode = ENStackFillMode.Fit
            };

            this.managePanel = new NStackPanel()
            {
                    VerticalPlacement = ENVerticalPlacement.Fit,
                    HorizontalPlacement = ENHorizontalPlacement.Fit
            };

            // The add order fixes the page indices that ShowEvent and ShowManage use: the event
            // list is 0 and the manage page is 1.
            this.centerPanel.Add(this.eventPanel);
            this.centerPanel.Add(this.managePanel);

            this.watchlistPanel.Add(this.headerPanel);
            this.watchlistPanel.Add(this.watchlistHeaderPanel);
            this.watchlistPanel.Add(this.centerPanel);
        }
    }
}
