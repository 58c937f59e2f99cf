using System;
using System.Reactive.Disposables;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the reports being built for the whole program (one instance); the program's exit disposes it, which
    /// ends what it watches.
    /// </summary>
    public sealed class EventWatcherForReports : IDisposable
    {
        private static readonly Lazy<EventWatcherForReports> instance = new Lazy<EventWatcherForReports>(() => new EventWatcherForReports());

        private readonly CompositeDisposable subscriptions = new CompositeDisposable();

        private EventWatcherForReports()
        {
        }

        public static EventWatcherForReports Instance
        {
            get { return instance.Value; }
        }

        public void Dispose()
        {
            subscriptions.Dispose();
        }
    }
}
