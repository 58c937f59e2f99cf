/*
 * Keeps an in-memory overview for each active directory id, holding its connection state, last
 * success and failure dates, sync start date and transaction counters. Every public method goes
 * through GetLdapSyncOverview, which creates a zeroed entry the first time an id is seen, so reads
 * never fail for unknown ids. A sync run is expected to call BeginSyncTransaction, then
 * IncrementOperatorTransactions as work completes, then FinishSyncTransaction, which folds the
 * per-run counters into the totals kept since startup. Only the synchronous Initialize is
 * supported, and it records the startup time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Entities.Enums;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class InMemoryLdapSyncHistoryService: IInMemoryLdapSyncHistoryService, IInitializable, IDisposable
    {
        /// <summary>
        /// Entries are found by a linear search on ActiveDirectoryId rather than by set lookup, so
        /// the id alone identifies an entry.
        /// </summary>
        private readonly HashSet<LdapSyncOverview> _ldapHistories;
        /// <summary>
        /// Stays default(DateTime) until Initialize runs.
        /// </summary>
        private DateTime _serviceStartup;

        public InMemoryLdapSyncHistoryService()
        {
            _ldapHistories = new HashSet<LdapSyncOverview>();
        }

        /// <summary>
        /// Every call adds to the attempted count, and only successful calls add to the succeeded
        /// count. For example, calls with (true, 3) and then (false) give 4 attempted and 3
        /// succeeded.
        /// </summary>
        public void IncrementOperatorTransactions(int activeDirectoryId, bool isSuccess, int numberOfTransactions = 1)
        {
            var history = GetLdapSyncOverview(activeDirectoryId);
            history.TransactionsSinceLastConnection += numberOfTransactions;
            if (isSuccess)
            {
                history.TransactionsSucceededSinceLastConnection += numberOfTransactions;
            }
        }

        public void UpdateConnectionState(int activeDirectoryId, ConnectionState state, DateTime date)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            overview.CurrentConnectionState = state;
            // The state is stored first for every value, and only Connected and Failed also stamp
            // their own last-connection date with the current local time. Unknown leaves both
            // dates as they were.
            switch (state)
            {
                case ConnectionState.Connected:
                    overview.LastSucceededConnectionDate = DateTime.Now;
                    break;
                case ConnectionState.Failed:
                    overview.LastFailedConnectionDate = DateTime.Now;
                    break;
                case ConnectionState.Unknown:
                    break;
                default:
                    // Any other enum value throws, but CurrentConnectionState has already been
                    // overwritten by then.
                    throw new ArgumentOutOfRangeException("state", state, null);
            }
        }

        public DateTime? GetLastFailedConnection(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            return overview.LastFailedConnectionDate;
        }

        public DateTime? GetLastSucceededConnection(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            return overview.LastSucceededConnectionDate;
        }

        public DateTime GetServiceStartupDate()
        {
            return _serviceStartup;
        }

        public void BeginSyncTransaction(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            // Clearing the per-run counters here means the next FinishSyncTransaction adds only
            // this run's work to the totals.
            overview.LastSyncStartDate = DateTime.Now;
            overview.TransactionsSinceLastConnection = 0;
            overview.TransactionsSucceededSinceLastConnection = 0;
        }

        public void FinishSyncTransaction(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            // The totals are added to and not replaced, so calling this twice without a new
            // BeginSyncTransaction counts the same run twice. Continuing the example above, totals
            // grow by 4 and 3.
            overview.TotalTransactionsSinceLastStartup += overview.TransactionsSinceLastConnection;
            overview.TotalTransactionsSucceededSinceLastStartup += overview.TransactionsSucceededSinceLastConnection;
        }

        public DateTime GetLastSyncStartDate(int activeDirectoryId)
        {
            // DateTime.Now is the fallback value when no start date is recorded, as happens before
            // any BeginSyncTransaction or after InvalidateSync.
            return GetLdapSyncOverview(activeDirectoryId).LastSyncStartDate.SelectOrDefault(time=>time.Value, DateTime.Now);
        }

        public double GetTransactionsSinceLastConnection(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            return overview.TransactionsSinceLastConnection;
        }

        public double GetTransactionsSucceededSinceLastConnection(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            return overview.TransactionsSucceededSinceLastConnection;
        }

        public double GetTotalTransactionsSinceLastStartup(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            return overview.TotalTransactionsSinceLastStartup;
        }

        public double GetTotalTransactionsSucceededSinceLastStartup(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            return overview.TotalTransactionsSucceededSinceLastStartup;
        }

        /// <summary>
        /// Leaves all counters and last-connection dates untouched and clears only the start date
        /// and the state.
        /// </summary>
        public void InvalidateSync(int activeDirectoryId)
        {
            var overview = GetLdapSyncOverview(activeDirectoryId);
            overview.LastSyncStartDate = null;
            overview.CurrentConnectionState = ConnectionState.Unknown;
        }

        public ConnectionState GetLastConnectionState(int activeDirectoryId)
        {
            return GetLdapSyncOverview(activeDirectoryId).CurrentConnectionState;
        }

        private LdapSyncOverview GetLdapSyncOverview(int activeDirectoryId)
        {
            // The entry is added to the set immediately, so getters also create entries as a side
            // effect.
            var overview = _ldapHistories.FirstOrDefault(existing => existing.ActiveDirectoryId == activeDirectoryId);
            if (overview == null)
            {
                overview = new LdapSyncOverview
                {
                    ActiveDirectoryId = activeDirectoryId,
                    TotalTransactionsSucceededSinceLastStartup = 0,
                    TotalTransactionsSinceLastStartup = 0,
                    TransactionsSinceLastConnection = 0,
                    TransactionsSucceededSinceLastConnection = 0
                };
                _ldapHistories.Add(overview);
            }
            return overview;
        }

        public void Dispose()
        {
            // Later calls still work and start again from fresh zeroed entries.
            _ldapHistories.Clear();
        }

        public void Initialize()
        {
            _serviceStartup = DateTime.Now;
            IsInitialized = true;
        }

        public Task InitializeAsync(System.Threading.CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        public IDisposable InitializeSubscription()
        {
            throw new NotSupportedException();
        }

        public bool IsInitialized { get; private set; }
    }
}
