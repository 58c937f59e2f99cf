/*
 * Builds synchronization workers for LDAP configurations, handing each one the same four injected
 * dependencies and tying its lifetime to a shared CompositeDisposable that the factory's own
 * Dispose releases.
 */
using System;
using System.Reactive.Disposables;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Client.ActiveDirectory.Interfaces;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Ldap.Business.Interfaces.Workers;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services.Workers
{
    public class LdapSynchronizeWorkerFactoryService : IDisposable, ILdapSynchronizeWorkerFactoryService
    {
        private readonly IActiveDirectoryQueryClient _activeDirectoryClient;
        private readonly IOperatorService _operatorService;
        private readonly IPersistentLdapSyncHistoryService _persistentLdapSyncHistoryService;
        private readonly IAuthenticationService<EntrapassLdapIdentity> _authenticationService;
        /// <summary>
        /// Collects the workers passed through DisposeWith; it is created in the constructor, so it
        /// is never null before Dispose.
        /// </summary>
        private CompositeDisposable _subscriptions;

        public LdapSynchronizeWorkerFactoryService(IActiveDirectoryQueryClient activeDirectoryClient, IOperatorService operatorService,
            IPersistentLdapSyncHistoryService persistentLdapSyncHistoryService, IAuthenticationService<EntrapassLdapIdentity> authenticationService)
        {
            _activeDirectoryClient = activeDirectoryClient;
            _operatorService = operatorService;
            _persistentLdapSyncHistoryService = persistentLdapSyncHistoryService;
            _authenticationService = authenticationService;
            _subscriptions = new CompositeDisposable();
        }

        /// <summary>
        /// Each call constructs a new worker with no caching, so two calls with the same
        /// configuration yield two workers that share the same client and service instances; the
        /// worker goes through DisposeWith with _subscriptions before being returned.
        /// </summary>
        public ILdapSynchronizeWorker CreateLdapSynchronizeWorker(LdapConfiguration ldapConfiguration)
        {
            return new LdapSynchronizeWorker(ldapConfiguration, _activeDirectoryClient, _operatorService, _persistentLdapSyncHistoryService,
                _authenticationService
                ).DisposeWith(_subscriptions);
        }

        /// <summary>
        /// Disposing the composite also disposes the items it holds, and calling this twice does no
        /// harm because CompositeDisposable ignores repeated disposal.
        /// </summary>
        public void Dispose()
        {
            _subscriptions.Dispose();
        }
    }
}
