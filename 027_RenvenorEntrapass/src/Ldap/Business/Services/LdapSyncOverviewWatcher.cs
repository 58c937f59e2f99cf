/*
 * Turns LDAP synchronization notifications into per-directory history and pushes a summary of that
 * history to the LDAP service. After InitializeSubscription, each notification first updates the
 * in-memory sync history: Waiting opens a sync transaction, while Success, Fail or Interupted
 * record operator counts and the connection state. Those three final states then close the
 * transaction. An LdapInformation snapshot is built from the history for that directory and sent
 * through SetLdapInformations. Only subscription-based initialization is supported, and a second
 * call throws until Dispose clears the flag.
 */
namespace Renvenor.Entrapass.Ldap.Business.Services
{
    using ApplicationFramework.Logging;
    using ApplicationFramework.Services;

    using System;

    using Renvenor.Entrapass.Business.Extensions;
    using Renvenor.Entrapass.Business.Services;
    using Renvenor.Entrapass.Entities;
    using Renvenor.Entrapass.Entities.Enums;
    using Renvenor.Entrapass.Ldap.Business.Models;
    using Renvenor.Entrapass.Ldap.Business.Notifications;
    using Renvenor.Entrapass.Ldap.Business.Services;

    using System.Reactive.Linq;
    using ApplicationFramework;
    using System.Threading;
    using System.Threading.Tasks;

    public class LdapSyncOverviewWatcher : ICloudLoggingWatcher
    {
        #region Fields

        private readonly INotificationProvider<SynchronizationStateSummary> _notificationProvider;

        /// <summary>
        /// In-memory per-directory sync history. The first Do step writes to it and
        /// BuildUpLdapInformations reads from it.
        /// </summary>
        private readonly IInMemoryLdapSyncHistoryService _ldapSyncHistoryService;

        private readonly ILdapService _ldapService;

        private bool _isInitialized;

        #endregion

        #region Constructors and Destructors

        #region Constructors

        public LdapSyncOverviewWatcher(INotificationProvider<SynchronizationStateSummary> notificationProvider, IInMemoryLdapSyncHistoryService ldapSyncHistoryService, ILdapService ldapService)
        {
            _notificationProvider = notificationProvider;
            _ldapSyncHistoryService = ldapSyncHistoryService;
            _ldapService = ldapService;
        }

        #endregion

        #endregion

        #region Explicit Interface Methods

        void IInitializable.Initialize()
        {
            throw new NotSupportedException();
        }

        Task IInitializable.InitializeAsync(CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws InvalidOperationException on a second call while initialized. The caller owns the
        /// returned subscription and disposes it to stop processing.
        /// </summary>
        IDisposable IInitializable.InitializeSubscription()
        {
            if (_isInitialized)
            {
                throw new InvalidOperationException("CloudLoggingWatcher is already initialized.");
            }

            _isInitialized = true;
            return InnerInitializeSubscription();
        }

        bool IInitializable.IsInitialized => _isInitialized;

        #endregion

        #region Methods

        private IDisposable InnerInitializeSubscription()
        {
            return
                _notificationProvider.ObserveNotification()
                                     .Do(
                                         notif =>
                                             {
                                                 // This step runs before the filter below. For a
                                                 // final state, history is therefore updated before
                                                 // the transaction is finished and before the
                                                 // snapshot is read.
                                                 switch (notif.State)
                                                 {
                                                     case SynchronizationState.Waiting:
                                                         _ldapSyncHistoryService.BeginSyncTransaction(
                                                             notif.ActiveDirectoryId);
                                                         break;
                                                     // Interrupted and failed syncs update history the
                                                     // same way as successful ones; only the recorded
                                                     // connection state differs.
                                                     case SynchronizationState.Interupted:
                                                     case SynchronizationState.Fail:
                                                     case SynchronizationState.Success:
                                                         UpdateSyncHistoryFromNotification(notif);
                                                         break;
                                                     // Canceled and in-progress notifications leave
                                                     // history untouched and are then dropped by the
                                                     // filter, so nothing is sent for them.
                                                     case SynchronizationState.Canceled:
                                                     case SynchronizationState.InProgress:
                                                         break;
                                                     default:
                                                         // An unknown state throws inside the Do callback,
                                                         // which ends the whole observable sequence. The
                                                         // error is logged and no later notifications are
                                                         // handled.
                                                         throw new IndexOutOfRangeException("SynchronizationState is not know from withing ");
                                                 }
                                             })
                                     .Where(
                                         notif =>
                                         notif.State == SynchronizationState.Success
                                         || notif.State == SynchronizationState.Fail
                                         || notif.State == SynchronizationState.Interupted)
                                     .Do(notif => _ldapSyncHistoryService.FinishSyncTransaction(notif.ActiveDirectoryId))
                                     .Select(notif => BuildUpLdapInformations(notif.ActiveDirectoryId))
                                     .SelectMany(SendLdapInformations)
                                     .SubscribeWithErrorLog(
                                         "Error while observing the Log for the SetLDAPInformations feature. Sequence terminated. A reboot of the service is required in order to restore this feature.");
        }

        /// <summary>
        /// Sends a single-item array for one directory. Any exception is logged and swallowed so
        /// the subscription keeps running, and the input is returned either way.
        /// </summary>
        private async Task<LdapInformation> SendLdapInformations(LdapInformation ldapInfos, CancellationToken ct)
        {
            try
            {
                await
                    _ldapService.SetLdapInformations(ct, new[] { ldapInfos });
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(ex, "Error while updating LDAP informations.");
            }

            return ldapInfos;
        }

        private void UpdateSyncHistoryFromNotification(SynchronizationStateSummary notif)
        {
            // Skipped operators are recorded with the flag false and processed operators with
            // true, both against the notification's directory id.
            _ldapSyncHistoryService.IncrementOperatorTransactions(
                notif.ActiveDirectoryId,
                false,
                notif.SkipedOperators);

            _ldapSyncHistoryService.IncrementOperatorTransactions(
                notif.ActiveDirectoryId,
                true,
                notif.ProcessedOperators);

            // Success maps to Connected, while Fail and Interupted both map to Failed. The state
            // is stamped with local time from DateTime.Now.
            _ldapSyncHistoryService.UpdateConnectionState(
                notif.ActiveDirectoryId,
                notif.State == SynchronizationState.Success ? ConnectionState.Connected : ConnectionState.Failed,
                DateTime.Now);
        }

        /// <summary>
        /// Builds the snapshot entirely from the history service for one directory, with a fixed
        /// Version of 1 and the service startup date, which is not tied to any directory id.
        /// </summary>
        private LdapInformation BuildUpLdapInformations(int activeDirectoryId)
        {
            // LastConnectionTime is the number of seconds from the last sync start date to the
            // moment the snapshot is built. For example, a start 42.5 seconds earlier gives 42.5.
            var ldapInfos = new LdapInformation
                                {
                                    UniqueId = activeDirectoryId,
                                    Version = 1,
                                    ConnectionState = _ldapSyncHistoryService.GetLastConnectionState(activeDirectoryId),
                                    Startup = _ldapSyncHistoryService.GetServiceStartupDate(),
                                    LastConnection =
                                        _ldapSyncHistoryService.GetLastSucceededConnection(activeDirectoryId),
                                    LastConnectionTime =
                                        DateTime.Now.Subtract(
                                            _ldapSyncHistoryService.GetLastSyncStartDate(activeDirectoryId))
                                                .TotalSeconds,
                                    LastFailedConnectionDateTime =
                                        _ldapSyncHistoryService.GetLastFailedConnection(activeDirectoryId),
                                    TotalTransactionsSinceLastStartup =
                                        _ldapSyncHistoryService.GetTotalTransactionsSinceLastStartup(activeDirectoryId),
                                    TotalTransactionsSucceededSinceLastStartup =
                                        _ldapSyncHistoryService.GetTotalTransactionsSucceededSinceLastStartup(
                                            activeDirectoryId),
                                    NumberOfTransactionsSucceededAtLastConnection =
                                        _ldapSyncHistoryService.GetTransactionsSucceededSinceLastConnection(
                                            activeDirectoryId),
                                    NumberOfTransactionsAtLastConnection =
                                        _ldapSyncHistoryService.GetTransactionsSinceLastConnection(activeDirectoryId)
                                };

            return ldapInfos;
        }

        /// <summary>
        /// Only clears the flag; processing continues until the IDisposable returned by
        /// InitializeSubscription is disposed.
        /// </summary>
        public void Dispose()
        {
            _isInitialized = false;
        }

        #endregion
    }
}
