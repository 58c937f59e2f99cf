using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// What the event watchers share: each hands the events of every poll of EventsMonitoringTask,
    /// one by one, to its subscribers; the polling runs while some watcher has a subscriber.
    /// Disposing a watcher ends its subscribers' sequence.
    /// </summary>
    public abstract class EventWatcher : IDisposable
    {
        private readonly Subject<Unit> disposed = new Subject<Unit>();
        private readonly IObservable<EventInfo> observeEvents;

        protected EventWatcher()
        {
            observeEvents = EventsMonitoringTask.Instance.Events
                .SelectMany(events => events)
                .TakeUntil(disposed)
                .Publish()
                .RefCount();
        }

        /// <summary>
        /// Each event read from the server from the subscription on.
        /// </summary>
        public IObservable<EventInfo> ObserveEvents
        {
            get { return observeEvents; }
        }

        public void Dispose()
        {
            disposed.OnNext(Unit.Default);
        }
    }
}
