using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Client.ActiveDirectory.Models;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Client.ActiveDirectory.Interfaces
{
    /// <summary>
    /// A lastSyncDate earlier than every change returns all operators, as the summary describes.
    /// </summary>
    public interface IActiveDirectoryQueryClient
    {
        /// <summary>
        /// Gets operators that have been modified in the specified active directory and group names since a specified date.
        /// The specified date should be the date of the last sync from active directory. If none is specified,
        /// all operators will be returned.
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="configuration"></param>
        /// <param name="lastSyncDate"></param>
        /// <returns></returns>
        Task<LdapOperator[]> GetLastModifiedOperators(CancellationToken ct, LdapConfiguration configuration, DateTime lastSyncDate);
    }
}
