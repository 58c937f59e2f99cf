/*
 * Holds a status snapshot of one directory link: identity and version, startup time, connection
 * state, details of the last connection, and transaction counters both for that connection and
 * since startup. The dates and the duration are non-nullable, while the state and the counters are
 * nullable, so only the latter can read as null.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public class LdapInformationModel : ModelBase
    {
        public string UniqueId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Version
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public DateTime Startup
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        public ConnectionStates? ConnectionState
        {
            get => GetProperty<ConnectionStates?>();
            set => SetProperty(value);
        }

        public DateTime LastConnection
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        public TimeSpan LastConnectionTime
        {
            get => GetProperty<TimeSpan>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Counts for the last connection only; the Total pair below covers everything since
        /// Startup. Nothing here checks that the succeeded count stays within the attempted one.
        /// </summary>
        public int? NumberOfTransactionsAtLastConnection
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? NumberOfTransactionsSucceededAtLastConnection
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public DateTime LastFailedConnectionDateTime
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        public int? TotalTransactionsSinceLastStartup
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? TotalTransactionsSucceededSinceLastStartup
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
    }
}
