using System;
using System.Reactive.Disposables;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the states of the components the screens show for the whole program (one instance); the program's exit disposes it, which
    /// ends what it watches.
    /// </summary>
    public sealed class EventWatcherForComponentStates : IDisposable
    {
        private static readonly Lazy<EventWatcherForComponentStates> instance = new Lazy<EventWatcherForComponentStates>(() => new EventWatcherForComponentStates());

        private readonly CompositeDisposable subscriptions = new CompositeDisposable();

        private EventWatcherForComponentStates()
        {
        }

        public static EventWatcherForComponentStates Instance
        {
            get { return instance.Value; }
        }

        public void Dispose()
        {
            subscriptions.Dispose();
        }
    }
}
