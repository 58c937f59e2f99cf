/*
 * Contract for a watcher that, once started with a session key, publishes event batches and
 * listener errors as separate observable streams until stopped.
 */
using System;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Events
{
    public interface IEventsWatcher
    {
        IObservable<SmartlinkEvent[]> ObserveEvents { get; }

        IObservable<Exception> ObserveListenerError { get; }

        void StartEventsListener(Guid sessionKey);

        void StopListener();
    }
}
