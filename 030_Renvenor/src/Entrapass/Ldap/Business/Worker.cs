/*
 * Runs one full synchronization pass for an LDAP configuration and raises SynchronizationFinished
 * with the outcome. It opens a history transaction and checks that Active Directory is reachable.
 * On success it syncs operators before cards, then closes the transaction and sends the collected
 * statistics to the smart service. The last sync date is stored on the server and in the
 * configuration only when the combined result is not Error. The private helpers read the context
 * field that Start sets, so they depend on Start having run first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NLog;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.Ldap.Business.Services;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

namespace Renvenor.Entrapass.Ldap.Business
{
    public class Worker : IWorker
    {
        private ISmartServiceContext smartServiceContext;
        private readonly ILdapSyncHistoryService syncHistoryService;
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();


        public event EventHandler<SynchronizationFinishEventHandler> SynchronizationFinished;

        public Worker(ILdapSyncHistoryService syncHistoryService)
        {
            this.syncHistoryService = syncHistoryService;
        }

        public async Task Start(ISmartServiceContext smartServiceContext, LdapConfigurationModel ldapConfiguration)
        {
            this.smartServiceContext = smartServiceContext;
            var result = new SynchronizationFinishEventHandler();

            // Captured before any work so that LastSync records when this pass started, not when
            // it ended.
            DateTime currentTime = DateTime.Now;
            this.syncHistoryService.BeginSyncTransaction(ldapConfiguration.ActiveDirectoryId);

            // An unreachable directory yields Warning, and the statistics are still closed and
            // sent so that the failed state is reported.
            if (!this.CanConnectToActiveDirectory(ldapConfiguration))
            {
                this.syncHistoryService.ConnectionFailed(ldapConfiguration.ActiveDirectoryId);
                result.SyncResult = SyncResultType.Warning;
                this.syncHistoryService.FinishSyncTransaction(ldapConfiguration.ActiveDirectoryId);
                await this.smartServiceContext.Ldap.UpdateLdapInformationListAsync(
                    new[] { this.syncHistoryService.GetLdapInformation(ldapConfiguration.ActiveDirectoryId) });
            }
            else
            {
                this.syncHistoryService.ConnectionSucceeded(ldapConfiguration.ActiveDirectoryId);

                // If the Operators and Section Groups are not synced first, cards can't be set with the right operator.
                SyncResultType syncOperatorResult = await SyncOperators(ldapConfiguration);

                SyncResultType syncUserResult = await this.SyncUsers(ldapConfiguration);

                // Closing the transaction before reading the history makes the sent record include
                // this pass's totals and connection time.
                this.syncHistoryService.FinishSyncTransaction(ldapConfiguration.ActiveDirectoryId);

                // Update LDAP status information
                await this.smartServiceContext.Ldap.UpdateLdapInformationListAsync(
                    new[] { this.syncHistoryService.GetLdapInformation(ldapConfiguration.ActiveDirectoryId) });

                // Update the LDAP configuration with latest sync
                result.SyncResult = new[] { syncOperatorResult, syncUserResult }.GetResult();
                // Warning still counts as a completed sync here; only Error keeps the previous
                // LastSync.
                if (result.SyncResult != SyncResultType.Error)
                {
                    await this.smartServiceContext.Ldap.UpdateLastSyncDateAsync(
                        new List<LdapSyncItemModel>
                        {
                            new LdapSyncItemModel
                            {
                                ActiveDirectoryId = ldapConfiguration.ActiveDirectoryId,
                                LastSync = currentTime, 
                            }
                        });

                    // The configuration object passed in is updated too, so callers holding it see
                    // the new date without reloading.
                    ldapConfiguration.LastSync = currentTime;
                }
            }

            // Raised on both paths; if an awaited call above throws, the exception propagates out
            // of Start and the event is not raised.
            SynchronizationFinished?.Invoke(this, result);
        }

        private bool CanConnectToActiveDirectory(LdapConfigurationModel configuration)
        {
            // Uses a separate query client built only from the login system, independent of the
            // one that the card service creates.
            return new ActiveDirectoryService.LdapQueries.AdQueryClient(this.smartServiceContext.SmartService.LoginOptions.System).CanConnect(configuration);
        }

        private async Task<SyncResultType> SyncOperators(LdapConfigurationModel configuration)
        {
            var syncOperator = new SyncOperatorService(this.smartServiceContext, this.syncHistoryService);
            // Start SyncOperators
            Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.StartSyncOperators);
            var result = await syncOperator.StartSynching(configuration);
            Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.EndSyncOperators);
            return result;
        }

        private async Task<SyncResultType> SyncUsers(LdapConfigurationModel configuration)
        {
            var syncCard = new SyncCardService(this.smartServiceContext, this.syncHistoryService);
            // Start SyncCards
            Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.StartSyncCards);
            var result = await syncCard.StartSynching(configuration);
            Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.EndSyncCards);
            return result;
        }
    }
}
