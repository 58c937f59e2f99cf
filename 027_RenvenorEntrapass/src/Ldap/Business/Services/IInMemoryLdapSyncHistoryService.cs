/*
 * Contract for per-Active-Directory sync statistics kept in memory: bracketing of sync
 * transactions, operator transaction counts split by success, connection states with dates, and
 * totals since the last connection or since service startup.
 */
using System;
using Renvenor.Entrapass.Entities.Enums;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public interface IInMemoryLdapSyncHistoryService
    {
        void BeginSyncTransaction(int activeDirectoryId);
        void FinishSyncTransaction(int activeDirectoryId);
        /// <summary>
        /// numberOfTransactions defaults to 1, so a call without it counts a single transaction,
        /// recorded as succeeded or failed according to isSuccess.
        /// </summary>
        void IncrementOperatorTransactions(int activeDirectoryId, bool isSuccess,
            int numberOfTransactions = 1);
        void UpdateConnectionState(int activeDirectoryId, ConnectionState state, DateTime date);

        /// <summary>
        /// The return is nullable, so callers must handle an id with no recorded date.
        /// </summary>
        DateTime? GetLastFailedConnection(int activeDirectoryId);

        DateTime? GetLastSucceededConnection(int activeDirectoryId);

        DateTime GetServiceStartupDate();

        void InvalidateSync(int activeDirectoryId);

        ConnectionState GetLastConnectionState(int activeDirectoryId);

        DateTime GetLastSyncStartDate(int activeDirectoryId);

        double GetTransactionsSinceLastConnection(int activeDirectoryId);

        double GetTransactionsSucceededSinceLastConnection(int activeDirectoryId);

        double GetTotalTransactionsSinceLastStartup(int activeDirectoryId);

        double GetTotalTransactionsSucceededSinceLastStartup(int activeDirectoryId);
    }
}
