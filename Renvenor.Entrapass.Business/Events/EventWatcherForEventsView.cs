using System;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the events of the events view for the whole program (one instance), from the server's event stream
    /// (EventsMonitoringTask); the program's exit disposes it, which ends what it watches.
    /// </summary>
    public sealed class EventWatcherForEventsView : EventWatcher
    {
        private static readonly Lazy<EventWatcherForEventsView> instance = new Lazy<EventWatcherForEventsView>(() => new EventWatcherForEventsView());

        private EventWatcherForEventsView()
        {
        }

        public static EventWatcherForEventsView Instance
        {
            get { return instance.Value; }
        }
    }
}
