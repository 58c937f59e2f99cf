using System;
using System.Reactive.Disposables;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Watches the enrollments of new controllers for the whole program (one instance); the program's exit disposes it, which
    /// ends what it watches.
    /// </summary>
    public sealed class EventWatcherForEnrollment : IDisposable
    {
        private static readonly Lazy<EventWatcherForEnrollment> instance = new Lazy<EventWatcherForEnrollment>(() => new EventWatcherForEnrollment());

        private readonly CompositeDisposable subscriptions = new CompositeDisposable();

        private EventWatcherForEnrollment()
        {
        }

        public static EventWatcherForEnrollment Instance
        {
            get { return instance.Value; }
        }

        public void Dispose()
        {
            subscriptions.Dispose();
        }
    }
}
