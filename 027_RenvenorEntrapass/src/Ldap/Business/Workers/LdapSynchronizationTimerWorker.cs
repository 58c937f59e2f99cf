/*
 * Drives LDAP synchronization for a single active directory, both by timer and on demand.
 * StartSchedule observes that directory's configuration and, for each configuration received,
 * builds an interval timer. Each tick passes through QueueSynchronization, which asks the
 * synchronizer to schedule a run unless the configuration is missing, disabled or already queued.
 * SynchronizeNow fetches the configuration once and queues a run through the same checks. The
 * schedule, the on-demand fetch and the queued run each sit in their own serial disposable, all
 * owned by one composite that Dispose releases.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Interfaces.Workers;
using ApplicationFramework.Logging;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Ldap.Business.Workers
{
    public class LdapSynchronizationTimerWorker : ILdapSynchronizationTimerWorker
    {
        private readonly int _activeDirectoryId;
        private readonly ILdapConfigurationService _ldapConfigurationService;
        private readonly ILdapSynchronizer _ldapSynchronizer;
        private readonly IScheduler _backgroundScheduler;
        private readonly CompositeDisposable _subscription;
        /// <summary>
        /// Each serial disposable holds one subscription at a time. A new schedule, fetch or queued
        /// run therefore replaces the previous one of its kind without touching the other two.
        /// </summary>
        private readonly SerialDisposable _startQueueSynchronizationSubscription;
        private readonly SerialDisposable _queueSynchronizationSubscription;
        private readonly SerialDisposable _schedulesSubscription; // Subscribed schedules should be "connected" to _subscription

        public LdapSynchronizationTimerWorker(int activeDirectoryId, ILdapConfigurationService ldapConfigurationService, ILdapSynchronizer ldapSynchronizer, IScheduler backgroundScheduler)
        {
            _activeDirectoryId = activeDirectoryId;
            _ldapConfigurationService = ldapConfigurationService;
            _ldapSynchronizer = ldapSynchronizer;
            _backgroundScheduler = backgroundScheduler;

            _subscription = new CompositeDisposable();
            _startQueueSynchronizationSubscription = new SerialDisposable().DisposeWith(_subscription);
            _queueSynchronizationSubscription = new SerialDisposable().DisposeWith(_subscription);
            _schedulesSubscription = new SerialDisposable().DisposeWith(_subscription);
        }

        private void QueueSynchronization(LdapConfiguration ldapConfiguration)
        {
            Logging.Instance.LogInformation(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization, "QueueSynchronization");
            if (ldapConfiguration == null)
            {
                Logging.Instance.LogInformation(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization, "QueueSynchronization, ldapConfiguration == null");
                return;
            }

            if (!ldapConfiguration.EnableDirectoryService)
            {
                Logging.Instance.LogInformation(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization, "QueueSynchronization, !ldapConfiguration.EnableDirectoryService");
                return;
            }

            // Checks the synchronizer's queue by the id on the configuration, not by the worker's
            // own id, so a run already waiting is not queued twice.
            if (_ldapSynchronizer.IsInQueue(ldapConfiguration.ActiveDirectoryId))
            {
                Logging.Instance.LogInformation(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization, "QueueSynchronization, already in queue");
                return;
            }

            Logging.Instance.LogInformation(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization, "QueueSynchronization, synchro scheduled!");
            // The disposable returned for the scheduled run goes into its own slot, so the next
            // queued run takes that slot over.
            _ldapSynchronizer.ScheduleSynchronisation(ldapConfiguration).DisposeWith(_queueSynchronizationSubscription);
        }

        private void HandleScheduleError(Exception ex)
        {
            Logging.Instance.LogException(ApplicationFramework.Entity.ApplicationFrameworkLogCategory.LdapSynchronization, ex, "LDAP Synchronization Timer Worker."); // log and swallow the error
        }

        public int ActiveDirectoryId
        {
            get { return _activeDirectoryId; }
        }

        public void StartSchedule(Boolean withInitialSynchro)
        {
            _ldapConfigurationService.GetAndObserveConfiguration(_activeDirectoryId)
                                     .SelectManyDisposePrevious(config => HookTimerAndHandleInitialSynchro(config, withInitialSynchro))
                                     .Do(QueueSynchronization)
                                     .SubscribeWithErrorLog(HandleScheduleError)
                                     .DisposeWith(_schedulesSubscription);
        }

        private IObservable<LdapConfiguration> HookTimerAndHandleInitialSynchro(LdapConfiguration config, Boolean withInitialSynchro)
        {
            // A disabled configuration yields a stream that never emits, so no timer runs until
            // the observed configuration changes.
            if (!config.EnableDirectoryService) { return Observable.Never<LdapConfiguration>(); }

            // Interval first fires after one full period. With SynchIntervalInSeconds of 300,
            // ticks come at 300, 600 and 900 seconds, and StartWith below adds an immediate
            // emission at 0.
            var synchronization = Observable.Interval(TimeSpan.FromSeconds(config.SynchIntervalInSeconds), _backgroundScheduler)
                                            .Select(_ => config);

            if (withInitialSynchro)
            {
                synchronization = synchronization.StartWith(config);
            }

            return synchronization;
        }

        public void StopSchedule()
        {
            // Handing an empty disposable to the schedule slot releases the running timer
            // subscription while leaving the worker able to start again.
            System.Reactive.Disposables.Disposable.Empty.DisposeWith(_schedulesSubscription);
        }

        public void SynchronizeNow()
        {
            // Runs once per call outside the timer and uses a separate slot, so it does not
            // interrupt the schedule. The configuration fetch receives the cancellation token Rx
            // supplies for this subscription.
            Observable.FromAsync(ct => _ldapConfigurationService.GetConfiguration(ct, _activeDirectoryId))
                      .Do(QueueSynchronization)
                      .SubscribeWithErrorLog(HandleScheduleError)
                      .DisposeWith(_startQueueSynchronizationSubscription);

        }

        public void Dispose()
        {
            _subscription.Dispose();
        }
    }
}
