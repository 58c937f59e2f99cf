/*
 * Watchlist event feed: it shows watched events from the application's shared event collection,
 * newest first and capped at the server's maximum, and keeps each row's elapsed time current. On
 * construction the existing events are loaded, then additions to the collection are followed until
 * disposal, and a five-second timer recomputes elapsed times. Visibility of the empty-state
 * labels, the empty panel and the scrolling list is bound one-way to the shared
 * WatchlistViewModel, which this control also updates whenever it adds an event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.EventList;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls
{
    public class EventListControl : ControlBase
    {
        private readonly WatchlistViewModel watchlistViewModel;
        private System.Timers.Timer elapsedTimeTimer;

        /// <summary>
        /// One view model per row added; the timer walks this list to refresh elapsed times.
        /// </summary>
        private List<EventListItemViewModel> eventListItemViewModels = new List<EventListItemViewModel>();

        private NStackPanel mainPanel;
        private CH3Label noDeviceLabel;
        private NStackPanel emptyTemplatePanel;
        private NScrollContent scrollContent;
        private NStackPanel eventListPanel;
        private CH3Label noEventLabel;

        
        public EventListControl(WatchlistViewModel watchlistViewModel)
        {
            this.watchlistViewModel = watchlistViewModel;

            // The panels must exist before PopulateEventList, because AddNewEvent inserts into
            // eventListPanel.
            InitializeComponents();
            PopulateEventList(ApplicationContext.Current.EventsViewModel.Events);

            // This handler is removed when the control is disposed.
            ApplicationContext.Current.EventsViewModel.Events.CollectionChanged += Events_CollectionChanged;

            InitializeBinding();
            
            StartElapsedTimeTimer();
        }

        private void StartElapsedTimeTimer()
        {
            // Every 5 seconds the elapsed times are refreshed. System.Timers raises Elapsed on a
            // thread-pool thread, so the refresh is queued to the UI thread, where the list and
            // its rows are changed.
            elapsedTimeTimer = new System.Timers.Timer()
                                                  {
                                                      Interval = TimeSpan.FromSeconds(5).TotalMilliseconds,
                                                  };
            elapsedTimeTimer.Elapsed += (s, args) => Dispatcher.InvokeAsync(() => ElapsedTimeTimer_Elapsed(s, args));
            elapsedTimeTimer.Start();
        }

        private void ElapsedTimeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed time is now minus the event's own timestamp, whereas AddNewEvent starts from
            // the time stored in TimeCreated; a missing timestamp gives default(DateTime), so the
            // value becomes the whole span since year 1.
            eventListItemViewModels.ForEach(f => f.TimeElapsed = DateTime.Now -  f.EventInfoModel.EventDateTime.GetValueOrDefault());
        }

        private void InitializeBinding()
        {
            // Each binding runs one way, from a view model flag to a widget's Visibility, with the
            // bool mapped by BooleanToENVisibilityConverter, so flag changes made by AddNewEvent
            // or the view model show up in the layout.
            this.Binding(watchlistViewModel, vm => vm.NoDeviceLabelVisibility)
                .On(noDeviceLabel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(watchlistViewModel, vm => vm.NoEventLabelVisibility)
                .On(noEventLabel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
            
            this.Binding(watchlistViewModel, vm => vm.EventListVisibility)
                .On(scrollContent, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(watchlistViewModel, vm => vm.EmptyTemplatePanelVisibility)
                .On(emptyTemplatePanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

        }

        private void Events_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removals and resets carry no NewItems, so the rows already shown stay as they are.
            if (e.NewItems != null)
            {
                PopulateEventList(e.NewItems);
            }
        }

        private void PopulateEventList(IList eventList)
        {
            // Each item is cast to EventInfoModel, so any other item type throws
            // InvalidCastException; events failing IsEventWatched are skipped.
            foreach (EventInfoModel newEvent in eventList)
            {
                if (Helpers.EventHelper.IsEventWatched(newEvent))
                {
                    AddNewEvent(newEvent);
                }
            }
        }

        private void AddNewEvent(EventInfoModel eventmodel)
        {
            // When the panel is full, its bottom row is removed, and since new rows go in at index
            // 0 that is the oldest. Example: with a maximum of 50 and 50 rows, index 49 goes, then
            // the new row is inserted at 0, leaving 50.
            if (eventListPanel.Count == ApplicationContext.Current.ServerSettings.MaxAmountOfEvents)
            {
                eventListPanel.RemoveAt(ApplicationContext.Current.ServerSettings.MaxAmountOfEvents - 1);
            }
            
            EventListItemViewModel eventListItemViewModel = new EventListItemViewModel()
            {
                ContextMenus = watchlistViewModel.ContextMenus,
                EventInfoModel = eventmodel,
                TimeElapsed = DateTime.Now - ApplicationContext.Current.EventsViewModel.TimeCreated[eventmodel],
            };
            eventListItemViewModels.Add(eventListItemViewModel);

            eventListPanel.Insert(0, CreateControl(() => new EventListItemControl(eventListItemViewModel)));
                
            // A shown row hides the no-event label, whose setter recomputes panel visibility, and
            // HasEventShown keeps later NoDeviceLabelVisibility changes from showing that label
            // again.
            watchlistViewModel.NoEventLabelVisibility = false;
            watchlistViewModel.HasEventShown = true;
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            // Unsubscribing from the shared collection stops events reaching this disposed
            // control; the timer is stopped and disposed so no further refresh is queued.
            ApplicationContext.Current.EventsViewModel.Events.CollectionChanged -= Events_CollectionChanged;
            elapsedTimeTimer.Stop();
            elapsedTimeTimer.Dispose();
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel()
                        {
                            Direction = ENHVDirection.TopToBottom,
                            UserClass = "WatchListMainPanel",
                        };

            emptyTemplatePanel = new NStackPanel()
                                 {
                                     Direction = ENHVDirection.TopToBottom,
                                     UserClass = "WatchListEmptyTemplatePanel",
                                 };
            
            noDeviceLabel = new CH3Label(SR.WatchlistNoDevices)
                            {
                                TextWrapMode = ENTextWrapMode.None,
                                TextAlignment = ENContentAlignment.MiddleCenter,
                            };
            noDeviceLabel.AddUserClass("WatchListNoItemLabel", false);
            noDeviceLabel.AddUserClass("Italic", false);

            noEventLabel = new CH3Label(SR.WatchlistNoEvents)
                           {
                               TextWrapMode = ENTextWrapMode.None,
                               TextAlignment = ENContentAlignment.MiddleCenter,
                           };
            noEventLabel.AddUserClass("WatchListNoItemLabel", false);
            noEventLabel.AddUserClass("Italic", false);
            
            emptyTemplatePanel.Add(noDeviceLabel);
            emptyTemplatePanel.Add(noEventLabel);

            mainPanel.Add(emptyTemplatePanel);

            eventListPanel = new NStackPanel()
                             {
                                 Direction = ENHVDirection.TopToBottom,
                                 FitMode = ENStackFitMode.None,
                                 UserClass = "WatchListEventListPanel",
                                 Padding = new NMargins(15, 5, 15, 0),
                             };
            // The field is typed NScrollContent but holds a CScrollContent, which OnLayoutUpdated
            // casts back to.
            scrollContent = new CScrollContent
                            {
                                 HorizontalPlacement = ENHorizontalPlacement.Fill,
                                 VScrollMode = ENScrollMode.WhenNeeded,
                                 HScrollMode = ENScrollMode.Never,
                                 Content = eventListPanel,
                                 UserClass = "WatchListScrollContent",
                            };
            mainPanel.Add(scrollContent);
            
            // Formula expressions size the list to its scroll area's width minus the vertical
            // scroll bar, and the scroll area to the size of the widget three parents up.
            eventListPanel.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width - $Parent.VScrollBar.Width");
            scrollContent.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.$Parent.$Parent.Height");
            scrollContent.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.$Parent.$Parent.Width");

            AttachToLayoutUpdate = true;
        }

        protected override void OnLayoutUpdated()
        {
            // After each layout update the scroll content recomputes its content height, following
            // rows inserted or removed since.
            base.OnLayoutUpdated();
            ((CScrollContent) scrollContent).UpdateScrollContentHeight();
        }
    }
}
