using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.ViewModels.Operation.Events;

namespace Renvenor.Entrapass.Views.Operation.Events
{
    /// <summary>
    /// The events page: the events the server sends while the page is shown
    /// (EventWatcherForEventsView), newest first, each as an EventViewModel.
    /// </summary>
    public partial class EventsView : Page
    {
        private readonly ObservableCollection<EventViewModel> events = new ObservableCollection<EventViewModel>();
        private IDisposable watching;

        public EventsView()
        {
            InitializeComponent();
            EventList.ItemsSource = events;
            Loaded += (sender, e) => watching = EventWatcherForEventsView.Instance.ObserveEvents
                .Subscribe(info => Dispatcher.BeginInvoke(new Action(() => events.Insert(0, new EventViewModel(info)))));
            Unloaded += (sender, e) => watching.Dispose();
        }
    }
}
