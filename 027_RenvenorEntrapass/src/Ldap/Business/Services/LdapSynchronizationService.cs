using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities.Logs;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Interfaces.Workers;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
	/// <summary>
	///     Service that handles scheduling of synchronization.
	/// </summary>
    public class LdapSynchronizationService : ILdapSynchronizationService, IDisposable
	{
		private readonly ILdapConfigurationService _ldapConfigurationService;
		private readonly ILdapSynchronizationTimerWorkerFactoryService _ldapSynchronizationTimerWorkerFactoryService;

		private readonly CompositeDisposable _subscriptions;
		private readonly SerialDisposable _schedulesSubscription;
		private readonly SerialDisposable _innerSchedulesSubscription;

	    private ILdapSynchronizationTimerWorker[] _workers;

		public LdapSynchronizationService(ILdapConfigurationService ldapConfigurationService,
										  ILdapSynchronizationTimerWorkerFactoryService ldapSynchronizationTimerWorkerFactoryService)
		{
			_ldapConfigurationService = ldapConfigurationService;
			_ldapSynchronizationTimerWorkerFactoryService = ldapSynchronizationTimerWorkerFactoryService;

			_subscriptions = new CompositeDisposable();
			_schedulesSubscription = new SerialDisposable().DisposeWith(_subscriptions);
			_innerSchedulesSubscription = new SerialDisposable().DisposeWith(_subscriptions);
		}

		/// <summary>
		///     Handles the error that occurs during synchronization scheduling.
		/// </summary>
		/// <param name="ex">The exception that has been throwned.</param>
		private void HandleScheduleError(Exception ex)
		{
			Logging.Instance.LogException(ex, "An error occurred during synchronization scheduling.");
		}

		/// <summary>
		///     Makes subscription, worker creation and would be executed on each configurations update
		///     to manage the possibility of adding/removing an active directory while service
		///     is running.
		/// </summary>
		/// <param name="activeDirectoryIds"> Active directory Ids</param>
		/// <param name="withInitialSynchro">Should perform synchro at the start</param>
		private void CreateWorkersAndHookThemToDisposeMechanism(int[] activeDirectoryIds, bool withInitialSynchro)
		{
			// When the configuration changes, restart the timer.
			var innerSubscriptions = new CompositeDisposable().DisposeWith(_innerSchedulesSubscription);

			_workers = activeDirectoryIds
				.Select(activeDirectoryId => _ldapSynchronizationTimerWorkerFactoryService.CreateLdapSynchronizationTimerWorker(activeDirectoryId))
				.ToArray();

		    foreach (var worker in _workers)
		    {
		        // The stop and dispose are registered before the schedule starts, so a worker that
		        // is started is always released with its set.
		        Disposable
                    .Create(() =>
				    {
					    worker.StopSchedule();
                        worker.Dispose();
				    })
                    .DisposeWith(innerSubscriptions);

			    worker.StartSchedule(withInitialSynchro);
            }

			// Registered after the workers, this clears the array when the set is disposed, so
			// SynchronizeNow and SynchronizeAllNow then find no workers.
			Disposable
                .Create(() => _workers = null)
                .DisposeWith(innerSubscriptions);
		}

	    /// <summary>
		///     Starts the synchronization schedules.
		/// </summary>
		/// <param name="withInitialSynchro">should start worker by performing a synchro?</param>
		public void StartSchedules(bool withInitialSynchro = true)
		{
			// Dropping the workers of any previous start before subscribing means each directory
			// has only one worker running.
			Disposable.Empty.DisposeWith(_innerSchedulesSubscription);

			// Each configuration emission builds a whole new worker set; assigning it to the
			// serial slot disposes the previous set, stopping and disposing the old workers first.
			_ldapConfigurationService
				.GetAndObserveConfigurations()
				.Do(activeDirectoryIds => CreateWorkersAndHookThemToDisposeMechanism(activeDirectoryIds, withInitialSynchro))
				.SubscribeWithErrorLog(HandleScheduleError)
				.DisposeWith(_schedulesSubscription);
		}

		/// <summary>
		///     Stops the synchronization schedules.
		/// </summary>
		public void StopSchedules()
		{
			// Dispose the configuration subscription.
			Disposable.Empty.DisposeWith(_schedulesSubscription);

			// Dispose the inner subscription.
			Disposable.Empty.DisposeWith(_innerSchedulesSubscription);
		}

	    public void SynchronizeNow(int activeDirectoryId)
	    {
	        // An unknown directory id, or a moment with no worker set, does nothing rather than
	        // throwing.
	        _workers
	            .Safe()
	            .FirstOrDefault(w => w.ActiveDirectoryId == activeDirectoryId)
	            .Maybe(w => w.SynchronizeNow());
	    }

        /// <summary>
        ///     Forces an immediate synchronization.
        /// </summary>
        public void SynchronizeAllNow()
	    {
	        Logging.Instance.LogInformation(RenvenorLogCategory.Information, $"SynchronizeAllNow, {_workers.Safe().Count()} workers active");
            _workers.Safe().ToList().ForEach(w => w.SynchronizeNow());
		}

        /// <summary>
        ///     Releases all the resources owned by this instance.
        /// </summary>
        public void Dispose()
		{
            // Both serial slots belong to this composite, so this stops the configuration
            // subscription and every worker.
            _subscriptions.Dispose();
		}
	}
}
