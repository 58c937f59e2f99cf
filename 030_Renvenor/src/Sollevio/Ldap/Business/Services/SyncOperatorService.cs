/*
 * Synchronizes operators from Active Directory into the database and reports a single
 * SyncResultType. StartSynching creates an OperatorRepository and an AdQueryClient, stores both in
 * fields, and asks the client to load users. If that succeeds, ProcessTransfer runs the add/update
 * pass and then the delete pass; each pass walks a list read from the same client and writes
 * through the repository. Each operator attempt is counted for the ActiveDirectoryId in the
 * history service, and the results of the two passes are merged into the worst one. Exceptions are
 * logged and become Error rather than being rethrown.
 */
namespace Renvenor.Sollevio.Ldap.Business.Services
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Renvenor.Sollevio.Ldap.ActiveDirectoryService.LdapQueries;
    using Renvenor.Sollevio.Ldap.Business.Models;
    using Renvenor.Sollevio.Ldap.Resources;
    using Renvenor.Sollevio.Ldap.SmartService.Infrastructure.Repositories;
    using Renvenor.Sollevio.SmartService.Client;
    using Renvenor.Sollevio.SmartService.Client.Business.Models.Ldap;

    using NLog;

    public class SyncOperatorService : ISyncOperatorService
    {
        private readonly ISmartServiceContext context;
        /// <summary>
        /// StartSynching creates this anew on each call, and both private passes read it, so they
        /// only work after StartSynching has assigned it.
        /// </summary>
        private IAdQueryClient activeDirectoryQueryClient;
        /// <summary>
        /// StartSynching also replaces this on each call. ProcessAddUpdateOperators sets its
        /// Configuration before the add loop, and the add loop runs before the delete loop.
        /// </summary>
        private OperatorRepository operatorRepository;
        private readonly ILdapSyncHistoryService syncHistoryService;

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public SyncOperatorService(ISmartServiceContext smartServiceContext, ILdapSyncHistoryService syncHistoryService)
        {
            context = smartServiceContext;
            this.syncHistoryService = syncHistoryService;
        }

        public async Task<SyncResultType> StartSynching(LdapConfigurationModel ldapconfig)
        {
            // This is created outside the try block, so an exception here is not converted to
            // Error; it faults the returned task instead.
            operatorRepository = new OperatorRepository(context);

            try
            {
                // The client is built from the system in the context's login options.
                activeDirectoryQueryClient = new AdQueryClient(context.SmartService.LoginOptions.System);

                // A false result skips both passes. The configuration's Description1 and
                // ActiveDirectoryId are logged, and the run reports Warning rather than Error.
                if (activeDirectoryQueryClient.GetAllUsersByStatus(ldapconfig))
                {
                    //Process the transfer and retrieve the operation result
                    SyncResultType processTransferResult = await ProcessTransfer(ldapconfig);

                    //Log the process transfer result
                    switch (processTransferResult)
                    {

                        case SyncResultType.Succeed:
                            Log.Info(Lsr.OperatorsSyncSucceeded);
                            break;

                        case SyncResultType.Warning:
                            Log.Warn(Lsr.OperatorsSyncWarning);
                            break;

                        case SyncResultType.Error:
                            Log.Error(Lsr.OperatorsSyncError);
                            break;
                        default:
                            // The three declared values never reach this line. If it does throw,
                            // the catch below turns it into Error.
                            throw new ArgumentOutOfRangeException();
                    }

                    return processTransferResult;
                }

                Log.Warn(Lsr.CouldNotConnectToActiveDirectory, ldapconfig.Description1, ldapconfig.ActiveDirectoryId);
                return SyncResultType.Warning;
            }
            catch (Exception ex)
            {
                // Any exception from the client, the passes or the logging switch ends the run as
                // Error instead of faulting the task.
                Log.Error(ex);
                return SyncResultType.Error;
            }
        }

        /// <summary>
        /// Personnalized method to transfer the new operators and delete the inactives operators from the LDAP.
        /// Then it returns the operation result
        /// </summary>
        /// <returns>Represents the operation result</returns>
        private async Task<SyncResultType> ProcessTransfer(LdapConfigurationModel ldapconfig)
        {
            try
            {
                //Process the automatic system operation
                var processAddUpdateOperationResult = await ProcessAddUpdateOperators(ldapconfig);

                //Log the operation result
                switch (processAddUpdateOperationResult)
                {

                    case SyncResultType.Succeed:
                        Log.Info(Lsr.OperatorsAddUpdateSucceeded);
                        break;

                    case SyncResultType.Warning:
                        Log.Warn(Lsr.OperatorsAddUpdateWarning);
                        break;

                    case SyncResultType.Error:
                        Log.Error(Lsr.OperatorsAddUpdateError);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                //Process the automatic system operation
                var processDeletedOperatorsResult = await ProcessDeletedOperators(ldapconfig);

                //Log the operation result
                switch (processDeletedOperatorsResult)
                {

                    case SyncResultType.Succeed:
                        Log.Info(Lsr.OperatorsDeleteSucceeded);
                        break;

                    case SyncResultType.Warning:
                        Log.Info(Lsr.OperatorsDeleteWarning);
                        break;

                    case SyncResultType.Error:
                        Log.Info(Lsr.OperatorsDeleteError);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Both passes run even when the add/update pass returned Error. For example,
                // (Error, Succeed) combines to Error, and (Succeed, Succeed) combines to Succeed.
                return SyncResultTypeExtensions.GetResult(processAddUpdateOperationResult, processDeletedOperatorsResult);
            }
            catch (Exception ex)
            {
                // If the add/update pass throws, the delete pass is skipped entirely and the run
                // reports Error.
                Log.Error(ex, Lsr.SyncError);
                return SyncResultType.Error;
            }
        }

        private async Task<SyncResultType> ProcessDeletedOperators(LdapConfigurationModel ldapconfig)
        {
            var result = SyncResultType.Succeed;

            //Delete every operator deleted from AD in the database
            if (activeDirectoryQueryClient.DeletedOperators != null)
            {
                var deletedOperators = activeDirectoryQueryClient.DeletedOperators;

                foreach (var ldapOperator in deletedOperators)
                {
                    var deleteOperatorResult = await operatorRepository.DeleteOperator(ldapOperator);
                    // This is counted after every attempt, whether it succeeded or not, so total
                    // transactions minus succeeded transactions equals failures.
                    syncHistoryService.IncrementTransactions(ldapconfig.ActiveDirectoryId);

                    // A failed delete marks the pass as Error, but the loop keeps going. With
                    // three deletes where the second fails, transactions rise by 3, succeeded
                    // transactions by 2, and the pass returns Error.
                    if (!deleteOperatorResult)
                    {
                        Log.Error(Lsr.OperatorDeleteError, ldapOperator.DisplayName);
                        result = SyncResultType.Error;
                    }
                    else
                    {
                        syncHistoryService.IncrementSucceededTransactions(ldapconfig.ActiveDirectoryId);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Add or update every operator from LDAP in the database.
        /// </summary>
        /// <param name="ldapconfig">Configuration of the LDAP</param>
        /// <returns>Represents the operation result</returns>
        private async Task<SyncResultType> ProcessAddUpdateOperators(LdapConfigurationModel ldapconfig)
        {
            var result = SyncResultType.Succeed;

            var updatedOperators = activeDirectoryQueryClient.UpdatedOperators;

            // This is assigned before any AddOperator call, and the delete pass that follows uses
            // the same repository instance.
            operatorRepository.Configuration = ldapconfig;

            Log.Info(Lsr.OperatorStartSync);

            if (updatedOperators != null)
            {
                //For every operator, process the insertions or the updates
                foreach (var ldapOperator in updatedOperators)
                {
                    // Each add is awaited before the next one starts, so operators are written one
                    // at a time in list order.
                    var addOperatorResult = await operatorRepository.AddOperator(ldapOperator, ldapconfig);
                    syncHistoryService.IncrementTransactions(ldapconfig.ActiveDirectoryId);

                    // The accounting matches the delete pass: every attempt is counted, only
                    // successes add to succeeded transactions, and any single failure makes the
                    // whole pass Error.
                    if (!addOperatorResult)
                    {
                        Log.Error(Lsr.OperatorUpdateError, ldapOperator.Name);
                        result = SyncResultType.Error;
                    }
                    else
                    {
                        syncHistoryService.IncrementSucceededTransactions(ldapconfig.ActiveDirectoryId);
                        Log.Info(Lsr.OperatorModified, ldapOperator.Name);
                    }
                }
            }

            return result;
        }
    }
}
