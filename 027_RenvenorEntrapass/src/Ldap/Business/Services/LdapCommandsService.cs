/*
 * Listens for asynchronous LDAP command notifications, fetches the pending command infos for each
 * one, and turns them into synchronization requests. Setup happens only through
 * InitializeSubscription, and Initialize and InitializeAsync throw. A full-cache command takes
 * priority over any single-directory updates in the same batch.
 */
using ApplicationFramework;
using ApplicationFramework.Extensions;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Ldap.Business.Interfaces;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class LdapCommandsService : ILdapCommandsService
    {
        private readonly ILdapEventsService _ldapEventsService;
        private readonly ILdapService _ldapService;
        private readonly ILdapSynchronizationService _ldapSynchronizationService;
        private readonly CompositeDisposable _subscriptions;
        /// <summary>
        /// Guards against a second InitializeSubscription, and Dispose resets it.
        /// </summary>
        private bool _isInitialized;

        public LdapCommandsService(ILdapEventsService ldapEventsService, ILdapService ldapService, ILdapSynchronizationService ldapSynchronizationService)
        {
            _ldapEventsService = ldapEventsService;
            _ldapService = ldapService;
            _ldapSynchronizationService = ldapSynchronizationService;
            _subscriptions = new CompositeDisposable();
        }
        #region Initializable
        void IInitializable.Initialize()
        {
            throw new NotSupportedException();
        }

        Task IInitializable.InitializeAsync(CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        IDisposable IInitializable.InitializeSubscription()
        {
            if (_isInitialized)
                throw new InvalidOperationException("LdapSynchronizationService is already initialized.");
            _isInitialized = true;
            return InnerInitialize();
        }

        bool IInitializable.IsInitialized => _isInitialized;
        #endregion

        private IDisposable InnerInitialize()
        {
            // Each notification starts a new fetch of command infos, and the previous in-flight
            // fetch is released. Errors are logged by the subscription helper.
            var subscription = _ldapEventsService.ObserveAsynchronousCommands()
                .SelectManyDisposePrevious((u, ct) => _ldapService.GetAsyncCommandInfos(ct))
                .Do(ProcessAsynchronousCommands)
                .SubscribeWithErrorLog("Error while observing the Async Commands");
            // Registering the subscription in _subscriptions lets Dispose tear it down as well as
            // the caller.
            return subscription.DisposeWith(_subscriptions);
        }

        private void ProcessAsynchronousCommands(LdapAsyncCommandInfo[] infos)
        {
            // When any FullCache entry is present, a single full resync runs and every
            // SingleUpdate in the batch is skipped. For example, [SingleUpdate 3, FullCache,
            // SingleUpdate 4] triggers only SynchronizeAllNow.
            if (infos.Safe().Any(info => info.SyncType == LdapAsyncCommandInfoActionType.FullCache))
            {
                _ldapSynchronizationService.SynchronizeAllNow();
                return;
            }
            // Otherwise one SynchronizeNow call is made for each SingleUpdate entry, in order, and
            // a directory listed twice is synced twice.
            infos.Safe().Where(info => info.SyncType == LdapAsyncCommandInfoActionType.SingleUpdate)
                .ToList().ForEach(info =>
                {
                    _ldapSynchronizationService.SynchronizeNow(info.ActiveDirectoryId);
                });
        }

        public void Dispose()
        {
            _isInitialized = false;
            _subscriptions.Dispose();
        }
    }
}
