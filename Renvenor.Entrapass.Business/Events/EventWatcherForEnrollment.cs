using System;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the enrollments of new controllers for the whole program (one instance), from the server's event stream
    /// (EventsMonitoringTask); the program's exit disposes it, which ends what it watches.
    /// </summary>
    public sealed class EventWatcherForEnrollment : EventWatcher
    {
        private static readonly Lazy<EventWatcherForEnrollment> instance = new Lazy<EventWatcherForEnrollment>(() => new EventWatcherForEnrollment());

        private EventWatcherForEnrollment()
        {
        }

        public static EventWatcherForEnrollment Instance
        {
            get { return instance.Value; }
        }
    }
}
