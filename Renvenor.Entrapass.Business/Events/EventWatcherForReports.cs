using System;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the reports being built for the whole program (one instance), from the server's event stream
    /// (EventsMonitoringTask); the program's exit disposes it, which ends what it watches.
    /// </summary>
    public sealed class EventWatcherForReports : EventWatcher
    {
        private static readonly Lazy<EventWatcherForReports> instance = new Lazy<EventWatcherForReports>(() => new EventWatcherForReports());

        private EventWatcherForReports()
        {
        }

        public static EventWatcherForReports Instance
        {
            get { return instance.Value; }
        }
    }
}
