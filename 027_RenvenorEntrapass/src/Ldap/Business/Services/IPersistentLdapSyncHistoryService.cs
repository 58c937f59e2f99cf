/*
 * Contract for a stored last sync date per Active Directory id, with history clearing for one id
 * or for every id; each method is async and takes its CancellationToken first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public interface IPersistentLdapSyncHistoryService
    {
        Task<DateTime> GetLastSyncDate(CancellationToken ct, int activeDirectoryId);

        Task SetLastSyncDate(CancellationToken ct, int activeDirectoryId, DateTime date);

        Task ClearHistory(CancellationToken ct);

        Task ClearHistory(CancellationToken ct, int activeDirectoryId);
    }
}
