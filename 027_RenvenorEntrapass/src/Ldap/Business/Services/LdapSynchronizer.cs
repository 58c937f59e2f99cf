/*
 * Runs LDAP synchronization workers one at a time, in the order they are scheduled, and forwards
 * the running worker's state to one shared summary stream. ScheduleSynchronisation queues one
 * worker per Active Directory id and starts a drain pass. Each pass takes an async lock, so passes
 * never overlap. It then repeatedly peeks at the head worker, links that worker's state to the
 * subject, awaits Synchronize and dequeues the worker. Every queue access locks on the queue
 * itself, because scheduling and draining can run on different threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using ApplicationFramework.Threading;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Interfaces.Workers;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.Ldap.Business.Notifications;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class LdapSynchronizer : ILdapSynchronizer, INotificationProvider<SynchronizationStateSummary>, IDisposable
    {
        private readonly ILdapSynchronizeWorkerFactoryService                  _ldapSynchronizeWorkerFactoryService;
        /// <summary>
        /// Owns the serial disposable, the subject, the publish connection and every started pass
        /// subscription, so Dispose tears all of them down together.
        /// </summary>
        private readonly CompositeDisposable                                   _subscriptions;
        /// <summary>
        /// Holds the link from the current worker's state to the subject. Assigning a new link
        /// disposes the previous one, so only the head worker's state is forwarded.
        /// </summary>
        private readonly SerialDisposable                                      _synchronizationStateSummarySubscription;
        /// <summary>
        /// Each scheduling call starts a pass, and later passes wait here. For example, if A and B
        /// are scheduled quickly, the first pass runs A then B. The second pass then gets the lock,
        /// finds the queue empty and exits.
        /// </summary>
        private readonly AsyncLock                                             _asyncLock;
        private readonly Queue<ILdapSynchronizeWorker>                         _ldapSynchronizeWorkerQueue;
        private readonly ISubject<SynchronizationStateSummary>                 _synchronizationStateSummarySubject;
        private readonly IObservable<SynchronizationStateSummary> _synchronizationStateSummaryPublishedObservable;

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapSynchronizer"/> class.
        /// </summary>
        /// <param name="ldapSynchronizeWorkerFactoryService">The Ldap sync worker factory.</param>
        public LdapSynchronizer(ILdapSynchronizeWorkerFactoryService ldapSynchronizeWorkerFactoryService)
        {
            _ldapSynchronizeWorkerFactoryService      = ldapSynchronizeWorkerFactoryService;
            _subscriptions                            = new CompositeDisposable();
            _synchronizationStateSummarySubscription  = new SerialDisposable().DisposeWith(_subscriptions);
            _asyncLock                                = new AsyncLock();
            _ldapSynchronizeWorkerQueue               = new Queue<ILdapSynchronizeWorker>();
            // Replays only the most recent summary to each new subscriber of the subject.
            _synchronizationStateSummarySubject       = new ReplaySubject<SynchronizationStateSummary>(1).DisposeWith(_subscriptions);
            var syncSummaryPublishedObservable        = _synchronizationStateSummarySubject.Publish();
            _synchronizationStateSummaryPublishedObservable = syncSummaryPublishedObservable;
            // Connecting at construction keeps the published stream live before anyone observes
            // it. The connection is disposed with _subscriptions.
            syncSummaryPublishedObservable.Connect().DisposeWith(_subscriptions);
        }

        private void ErrorHandling(Exception ex)
        {
            //nothing needed here, error has already been caught before
        }

        private async Task StartScheduleSynchronisationAsync(CancellationToken ct)
        {
            try
            {
                // Waiting on the lock honours the token. A cancelled wait throws into the outer
                // catch, which only logs it.
                using (await _asyncLock.LockAsync(ct))
                {
                    try
                    {
                        while (HasQueuedWorkers())
                        {
                            try
                            {
                                // retrieve first in the queue without dequeueing it
                                ILdapSynchronizeWorker ldapSynchronizeWorker;
                                lock (_ldapSynchronizeWorkerQueue)
                                {
                                    // Peek instead of Dequeue keeps the running worker in the
                                    // queue. IsInQueue therefore still reports its id, and a
                                    // duplicate schedule is rejected while it runs.
                                    ldapSynchronizeWorker = _ldapSynchronizeWorkerQueue.Peek();
                                }

                                // Adding to the serial disposable replaces the previous worker's
                                // link, so summaries from a finished worker stop reaching the
                                // subject.
                                ldapSynchronizeWorker.ObserveSynchronizationState()
                                                     .Do(_synchronizationStateSummarySubject.OnNext)
                                                     .SubscribeWithErrorLog("Error while linking that Task state to the global state.")
                                                     .DisposeWith(_synchronizationStateSummarySubscription);

                                // Awaited outside the queue lock, so new workers can be scheduled
                                // while this one runs.
                                await ldapSynchronizeWorker.Synchronize(ct);
                            }
                            finally
                            {
                                //reliably dequeue first, in case of exception
                                lock (_ldapSynchronizeWorkerQueue)
                                {
                                    // If Synchronize throws, this still removes the head. The
                                    // exception then ends the loop, and any remaining workers wait
                                    // for the next pass.
                                    _ldapSynchronizeWorkerQueue.Dequeue();
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Replacing the link with an empty disposable drops the last worker's link
                        // when the pass ends, whether it ended normally or through an exception.
                        Disposable.Empty.DisposeWith(_synchronizationStateSummarySubscription);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(ex, "Error during synchronization worker process.");
            }
        }

        /// <summary>
        /// Observes the notification.
        /// </summary>
        /// <returns>State summary of synchronization processes.</returns>
        public IObservable<SynchronizationStateSummary> ObserveNotification()
        {
            return _synchronizationStateSummaryPublishedObservable;
        }

        /// <summary>
        /// Schedules the synchronization of queries to the Entrapass database.
        /// </summary>
        /// <param name="ldapConfiguration">Data registered in Ldap/AD connection profiles.</param>
        /// <returns>Disposable that cancels the scheduled synchronization.</returns>
        public IDisposable ScheduleSynchronisation(LdapConfiguration ldapConfiguration)
        {
            ILdapSynchronizeWorker ldapSynchronizeWorker;
            lock (_ldapSynchronizeWorkerQueue)
            {
                // An id already queued, including the one currently running, yields an empty
                // disposable, so disposing the result cancels nothing.
                if (IsInQueue(ldapConfiguration.ActiveDirectoryId))
                {
                    return Disposable.Empty;
                }

                // Creating and enqueuing inside the same lock as the duplicate check stops two
                // concurrent calls from both queuing the same id.
                ldapSynchronizeWorker = _ldapSynchronizeWorkerFactoryService.CreateLdapSynchronizeWorker(ldapConfiguration);

                _ldapSynchronizeWorkerQueue.Enqueue(ldapSynchronizeWorker);
            }

            // Prepare and register a task for this synchronization process (synchronization cancellation is included by LdapSynchronizeWorker.Synchronize(CancellationToken) method)
            Observable.FromAsync(StartScheduleSynchronisationAsync)
                      .SubscribeWithErrorLog(ErrorHandling) // Starts a task
                      .DisposeWith(_subscriptions);

            // Captures this specific worker, so disposing the result cancels only its
            // synchronization, not the pass or other queued workers.
            return Disposable.Create(() => ldapSynchronizeWorker.Cancel());
        }

        /// <summary>
        /// Determines whether the synchronizer queue has an item of the specified activeDirectoryId.
        /// </summary>
        /// <param name="activeDirectoryId">The active directory identifier.</param>
        /// <returns>Logic value that indicates if an item is in queue.</returns>
        public Boolean IsInQueue(Int32 activeDirectoryId)
        {
            lock (_ldapSynchronizeWorkerQueue)
            {
                // A linear scan over the queue, which holds the running worker plus any waiting
                // ones.
                return _ldapSynchronizeWorkerQueue.Any(w => w.ActiveDirectoryId == activeDirectoryId);
            }
        }

        private Boolean HasQueuedWorkers()
        {
            lock (_ldapSynchronizeWorkerQueue)
            {
                return _ldapSynchronizeWorkerQueue.Count > 0;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _subscriptions.Dispose();
        }
    }
}
