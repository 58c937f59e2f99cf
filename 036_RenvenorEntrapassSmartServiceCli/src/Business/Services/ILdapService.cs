/*
 * Async contract for Ldap: list configurations and async command infos, push a batch of
 * LdapInformationModel items, and record last sync dates for a batch of LdapSyncItemModel items.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface ILdapService
    {
        Task<IEnumerable<LdapConfigurationModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<AsyncCommandInfoModel>> GetAsyncCommandInfoListAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task UpdateLdapInformationListAsync(IEnumerable<LdapInformationModel> model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Unlike UpdateLdapInformationListAsync, this reports a bool outcome.
        /// </summary>
        Task<bool> UpdateLastSyncDateAsync(IEnumerable<LdapSyncItemModel> model, CancellationToken cancellationToken = default(CancellationToken));
    }
}
