using System;
using System.Reactive.Disposables;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the server's event stream that the watchers read for the whole program (one instance); the program's exit disposes it, which
    /// ends what it watches.
    /// </summary>
    public sealed class EventsMonitoringTask : IDisposable
    {
        private static readonly Lazy<EventsMonitoringTask> instance = new Lazy<EventsMonitoringTask>(() => new EventsMonitoringTask());

        private readonly CompositeDisposable subscriptions = new CompositeDisposable();

        private EventsMonitoringTask()
        {
        }

        public static EventsMonitoringTask Instance
        {
            get { return instance.Value; }
        }

        public void Dispose()
        {
            subscriptions.Dispose();
        }
    }
}
