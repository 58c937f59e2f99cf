/*
 * Creates LDAP synchronization timer workers, one per call, for a given active directory id. All
 * of them share the same configuration service, synchronizer and thread pool scheduler. Each
 * created worker is registered in a composite disposable, so disposing the factory disposes every
 * worker it has handed out.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Interfaces.Workers;
using Renvenor.Entrapass.Ldap.Business.Workers;

namespace Renvenor.Entrapass.Ldap.Business.Services.Workers
{
    public class LdapSynchronizationTimerWorkerFactoryService : ILdapSynchronizationTimerWorkerFactoryService
    {
        private readonly ILdapConfigurationService _ldapConfigurationService;
        private readonly ILdapSynchronizer _ldapSynchronizer;
        private readonly IScheduler _backgroundScheduler;
        private readonly CompositeDisposable _subscriptions;

        public LdapSynchronizationTimerWorkerFactoryService(ILdapConfigurationService ldapConfigurationService, ILdapSynchronizer ldapSynchronizer)
        {
            _ldapConfigurationService = ldapConfigurationService;
            _ldapSynchronizer = ldapSynchronizer;
            // Timer ticks of every worker created here run on the Rx thread pool scheduler rather
            // than on the caller's thread.
            _backgroundScheduler = ThreadPoolScheduler.Instance;
            _subscriptions = new CompositeDisposable();
        }

        public ILdapSynchronizationTimerWorker CreateLdapSynchronizationTimerWorker(Int32 activeDirectoryId)
        {
            // The factory keeps the worker for disposal, so its lifetime is bounded by the
            // factory's own.
            return new LdapSynchronizationTimerWorker(activeDirectoryId, _ldapConfigurationService, _ldapSynchronizer, _backgroundScheduler)
                                                     .DisposeWith(_subscriptions);
        }

        public void Dispose()
        {
            _subscriptions.Dispose();
        }
    }
}
