/*
 * Holds connection status and transaction counters for a directory link, from its startup onward.
 */
using System;
using Renvenor.Entrapass.Entities.Enums;

namespace Renvenor.Entrapass.Entities
{
    public class LdapInformation
    {
        public int Version { get; set; }

        public DateTime Startup { get; set; }

        public int UniqueId { get; set; }

        public ConnectionState ConnectionState { get; set; }

        /// <summary>
        /// Both connection timestamps are nullable, so a value can be left unset rather than given
        /// a default date.
        /// </summary>
        public DateTime? LastConnection { get; set; }

        public double LastConnectionTime { get; set; }

        /// <summary>
        /// Transaction counts are stored as double, not as integers.
        /// </summary>
        public double NumberOfTransactionsAtLastConnection { get; set; }

        public double NumberOfTransactionsSucceededAtLastConnection { get; set; }

        public DateTime? LastFailedConnectionDateTime { get; set; }

        public double TotalTransactionsSinceLastStartup { get; set; }

        public double TotalTransactionsSucceededSinceLastStartup { get; set; }
    }
}
