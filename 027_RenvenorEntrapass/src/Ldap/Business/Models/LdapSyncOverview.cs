/*
 * Snapshot of one active directory's synchronization health: its connection state, transaction
 * counters since the last connection and since startup, and nullable dates for events that may not
 * have happened yet.
 */
using System;
using Renvenor.Entrapass.Entities.Enums;

namespace Renvenor.Entrapass.Ldap.Business.Models
{
    public class LdapSyncOverview
    {
        public int ActiveDirectoryId { get; set; }
        public ConnectionState CurrentConnectionState { get; set; }
        public double TransactionsSinceLastConnection { get; set; }
        public double TransactionsSucceededSinceLastConnection { get; set; }
        public double TotalTransactionsSinceLastStartup { get; set; }
        public double TotalTransactionsSucceededSinceLastStartup { get; set; }
        public DateTime? LastFailedConnectionDate { get; set; }
        public DateTime? LastSucceededConnectionDate { get; set; }
        public DateTime? LastSyncStartDate { get; set; }
    }
}
