/*
 * Shows the shared EventsViewModel's events in a single-selection table with the newest row on
 * top, and keeps the table in step with the collection. The constructor fills the table once from
 * a reversed copy of Events; after that, Events_CollectionChanged mirrors additions and resets
 * until DisposeManagedResources unsubscribes.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.EventList;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Event
{
    /// <summary>
    /// The Event menu's screen: the session's events, newest first, with the date, time, text and
    /// details the watch list shows.
    /// </summary>
    public class EventView : ViewBase
    {
        private readonly EventsViewModel eventsViewModel;

        private NDockPanel mainPanel;

        private TableListView eventTable;

        public EventView()
            : base(SR.Event)
        {
            Title = SR.Event;
            // The events view model is the application-wide one, so this view does not own it and
            // only listens to it.
            eventsViewModel = ApplicationContext.Current.EventsViewModel;

            InitializeComponents();
            // Events is reversed so the last-added event becomes the first row, matching the
            // inserts at row 0 below.
            eventTable.SetDataSource(eventsViewModel.Events.Reverse().Select(CreateItem).ToList(), b =>
            {
                b.Create(e => e.Date, SR.Date, true);
                b.Create(e => e.Time, SR.Time, true);
                b.Create(e => e.EventInfoModel.EventText, SR.Event, true);
                b.Create(e => e.EventDescription, SR.EventDetails, true);
            });
            eventsViewModel.Events.CollectionChanged += Events_CollectionChanged;
        }

        private static EventListItemViewModel CreateItem(EventInfoModel eventInfoModel)
        {
            return new EventListItemViewModel { EventInfoModel = eventInfoModel };
        }

        private void Events_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A reset clears every row; any new items carried by the same notification are then
            // inserted.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                eventTable.RemoveAllRows();
            }

            // Each new event goes to row 0, so with events A then B in one notification, B ends on
            // top. Removals other than a reset leave the rows in place.
            foreach (EventInfoModel newEvent in e.NewItems ?? new List<EventInfoModel>())
            {
                eventTable.InsertRow(0, CreateItem(newEvent));
            }
        }

        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }

        protected override void DisposeManagedResources()
        {
            // Unsubscribing stops the long-lived events collection from holding this view and
            // updating its disposed table.
            eventsViewModel.Events.CollectionChanged -= Events_CollectionChanged;
            base.DisposeManagedResources();
        }

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel();
            eventTable = CreateControl(() => new TableListView { DisplayHeaderContextMenu = false, SelectionMode = ENSelectionMode.Single });
            eventTable.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Fit;
            eventTable.GetWidget().VerticalPlacement = ENVerticalPlacement.Fit;
            eventTable.VScrollMode = ENScrollMode.WhenNeeded;
            mainPanel.Add(eventTable.GetWidget(), ENDockArea.Center);
        }
    }
}
