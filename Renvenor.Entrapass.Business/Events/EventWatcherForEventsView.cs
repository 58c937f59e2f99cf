using System;
using System.Reactive.Disposables;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the events of the events view for the whole program (one instance); the program's exit disposes it, which
    /// ends what it watches.
    /// </summary>
    public sealed class EventWatcherForEventsView : IDisposable
    {
        private static readonly Lazy<EventWatcherForEventsView> instance = new Lazy<EventWatcherForEventsView>(() => new EventWatcherForEventsView());

        private readonly CompositeDisposable subscriptions = new CompositeDisposable();

        private EventWatcherForEventsView()
        {
        }

        public static EventWatcherForEventsView Instance
        {
            get { return instance.Value; }
        }

        public void Dispose()
        {
            subscriptions.Dispose();
        }
    }
}
