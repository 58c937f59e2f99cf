/*
 * Keeps in-memory synchronization statistics for each Active Directory id, creating a record on
 * first use and stamping it with the startup time given to the constructor. A sync run is expected
 * to call BeginSyncTransaction, then ConnectionSucceeded or ConnectionFailed, then any number of
 * increments, then FinishSyncTransaction. FinishSyncTransaction folds the per-connection counters
 * into the totals since startup. Every public method goes through GetHistory, so an unknown id
 * never fails and simply gets a fresh record.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class LdapSyncHistoryService : ILdapSyncHistoryService
    {
        /// <summary>
        /// Copied into every new record as its Startup value and not changed afterwards.
        /// </summary>
        private readonly DateTime startUp;
        /// <summary>
        /// Keyed by Active Directory id; entries are never removed, so the totals keep accumulating
        /// across runs for the life of the process.
        /// </summary>
        private readonly ConcurrentDictionary<int, LdapInformationModel> histories = new ConcurrentDictionary<int, LdapInformationModel>();

        public LdapSyncHistoryService(DateTime startUp)
        {
            this.startUp = startUp;
        }

        public void BeginSyncTransaction(int activeDirectoryId)
        {
            LdapInformationModel history = this.GetHistory(activeDirectoryId);

            history.LastConnection = DateTime.Now;
            // Only the per-connection counters are reset; the totals since startup keep growing
            // across runs.
            history.NumberOfTransactionsAtLastConnection = 0;
            history.NumberOfTransactionsSucceededAtLastConnection = 0;
        }

        public void FinishSyncTransaction(int activeDirectoryId)
        {
            LdapInformationModel history = this.GetHistory(activeDirectoryId);

            // Example: totals of 10 and 8, with 3 and 2 counted in this run, become 13 and 10.
            history.TotalTransactionsSinceLastStartup = history.TotalTransactionsSinceLastStartup +
                                                        history.NumberOfTransactionsAtLastConnection;

            history.TotalTransactionsSucceededSinceLastStartup =
                history.TotalTransactionsSucceededSinceLastStartup +
                history.NumberOfTransactionsSucceededAtLastConnection;

            if (history.ConnectionState == ConnectionStates.Connected)
            {
                // LastConnectionTime is the time elapsed since LastConnection, which
                // ConnectionSucceeded sets. If InvalidateSync has reset LastConnection to
                // MinValue, the duration is reported as zero instead. A failed connection leaves
                // the previous value in place.
                history.LastConnectionTime = history.LastConnection == DateTime.MinValue ? TimeSpan.Zero : DateTime.Now.Subtract(history.LastConnection);
            }
        }

        public void IncrementTransactions(int activeDirectoryId, int numberOfTransactions = 1)
        {
            this.IncrementTransactions(activeDirectoryId, false, numberOfTransactions);
        }

        public void IncrementSucceededTransactions(int activeDirectoryId, int numberOfTransactions = 1)
        {
            this.IncrementTransactions(activeDirectoryId, true, numberOfTransactions);
        }

        public void ConnectionSucceeded(int activeDirectoryId)
        {
            LdapInformationModel history = this.GetHistory(activeDirectoryId);

            history.ConnectionState = ConnectionStates.Connected;
            history.LastConnection = DateTime.Now;
        }

        public void ConnectionFailed(int activeDirectoryId)
        {
            LdapInformationModel history = this.GetHistory(activeDirectoryId);

            history.ConnectionState = ConnectionStates.Failed;
            history.LastFailedConnectionDateTime = DateTime.Now;
        }

        public void InvalidateSync(int activeDirectoryId)
        {
            LdapInformationModel history = this.GetHistory(activeDirectoryId);
            // The counters are left untouched; only the connection markers return to their initial
            // state.
            history.LastConnection = DateTime.MinValue;
            history.LastFailedConnectionDateTime = DateTime.MinValue;
            history.ConnectionState = ConnectionStates.Unknown;
        }

        public LdapInformationModel GetLdapInformation(int activeDirectoryId)
        {
            return this.GetHistory(activeDirectoryId);
        }

        private LdapInformationModel GetHistory(int activeDirectoryId)
        {
            // GetOrAdd creates the record once per id; new records start as Unknown with all
            // counters at zero and carry the running assembly's version.
            return this.histories.GetOrAdd(
                activeDirectoryId,
                id => new LdapInformationModel
                {
                    UniqueId = id.ToString(CultureInfo.InvariantCulture),
                    Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                    ConnectionState = ConnectionStates.Unknown,
                    Startup = this.startUp,
                    NumberOfTransactionsAtLastConnection = 0,
                    NumberOfTransactionsSucceededAtLastConnection = 0,
                    TotalTransactionsSinceLastStartup = 0,
                    TotalTransactionsSucceededSinceLastStartup = 0
                });
        }

        private void IncrementTransactions(int activeDirectoryId, bool isSuccess, int numberOfTransactions)
        {
            LdapInformationModel history = this.GetHistory(activeDirectoryId);

            // Both counters rise when isSuccess is true, and only the overall one otherwise; for
            // example, a count of 4 with numberOfTransactions 2 becomes 6.
            history.NumberOfTransactionsAtLastConnection = history.NumberOfTransactionsAtLastConnection + numberOfTransactions;

            if (isSuccess)
            {
                history.NumberOfTransactionsSucceededAtLastConnection =
                    history.NumberOfTransactionsSucceededAtLastConnection + numberOfTransactions;
            }
        }
    }
}
