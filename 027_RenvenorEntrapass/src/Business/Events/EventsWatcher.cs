/*
 * Polls an events REST service at a fixed interval and republishes each non-empty batch of events
 * to subscribers, sending polling failures to a separate error stream. StartEventsListener builds
 * the polling pipeline for one session key and keeps its subscription in runnerDisposable.
 * StopListener and Dispose tear that subscription down, and Dispose also completes both output
 * streams.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Client.Web.Services;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Events
{
    public class EventsWatcher : IEventsWatcher, IDisposable
    {
        private readonly IEventsRestService _eventsRestService;
        private readonly int _intervalPullingInSeconds;

        private ISubject<SmartlinkEvent[]> _eventsSubject;
        private ISubject<Exception> _listenerErrorSubject;
        private IDisposable runnerDisposable;

        public IObservable<SmartlinkEvent[]> ObserveEvents { get; private set; }
        public IObservable<Exception> ObserveListenerError { get; private set; }

        public EventsWatcher(IEventsRestService eventsRestService, int intervalPullingInSeconds)
        {
            _eventsRestService = eventsRestService;
            _intervalPullingInSeconds = intervalPullingInSeconds;
            _listenerErrorSubject = new Subject<Exception>();
            _eventsSubject = new Subject<SmartlinkEvent[]>();

            // Publish().RefCount() shares one subscription to each subject among all subscribers.
            // It connects when the first one arrives and drops the connection when the last one
            // leaves.
            ObserveEvents = _eventsSubject.Publish().RefCount();
            ObserveListenerError = _listenerErrorSubject.Publish().RefCount();

        }

        /// <summary>
        /// Any running poll is disposed first, so only one pipeline feeds the subject. The first
        /// request fires one full interval after this call, not immediately.
        /// </summary>
        public void StartEventsListener(Guid sessionKey)
        {
            if (runnerDisposable != null)
            {
                StopListener();
            }

            runnerDisposable = Observable.Interval(TimeSpan.FromSeconds(_intervalPullingInSeconds))
                .SelectManyDisposePrevious(async (l, token) =>
                    await _eventsRestService.GetEventsAndStayAlive(token, sessionKey))
                .Where(events => events != null && events.Any())
                .Do(events => _eventsSubject.OnNext(events))
                .Subscribe(_ => { }, err => _listenerErrorSubject.OnNext(err));
        }

        public void StopListener()
        {
            if (runnerDisposable != null)
            {
                runnerDisposable.Dispose();
            }
        }

        public void Dispose()
        {
            if (runnerDisposable != null)
            {
                runnerDisposable.Dispose();
            }

            // Completing the subjects signals the end to current subscribers. Nulling the fields
            // afterwards means these streams cannot emit again.
            _eventsSubject.OnCompleted();
            _eventsSubject = null;

            _listenerErrorSubject.OnCompleted();
            _listenerErrorSubject = null;

        }
    }
}
