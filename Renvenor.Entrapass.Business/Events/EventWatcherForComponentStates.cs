using System;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the states of the components the screens show (a screen reloads a component's state
    /// on its events) for the whole program (one instance), from the server's event stream
    /// (EventsMonitoringTask); the program's exit disposes it, which ends what it watches.
    /// </summary>
    public sealed class EventWatcherForComponentStates : EventWatcher
    {
        private static readonly Lazy<EventWatcherForComponentStates> instance = new Lazy<EventWatcherForComponentStates>(() => new EventWatcherForComponentStates());

        private EventWatcherForComponentStates()
        {
        }

        public static EventWatcherForComponentStates Instance
        {
            get { return instance.Value; }
        }
    }
}
