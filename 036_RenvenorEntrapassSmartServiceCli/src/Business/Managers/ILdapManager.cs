/*
 * Declares the asynchronous contract for LDAP: reading configurations and async command info, and
 * pushing back LDAP information and last-sync dates. Every member takes a CancellationToken last.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

    public interface ILdapManager
    {
        Task<IEnumerable<LdapConfigurationModel>> GetListAsync(CancellationToken cancellationToken);

        Task<IEnumerable<AsyncCommandInfoModel>> GetAsyncCommandInfoListAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Both update calls take a whole sequence of models and return one bool for the batch, not
        /// one result per item.
        /// </summary>
        Task<bool> UpdateLdapInformationListAsync(IEnumerable<LdapInformationModel> model, CancellationToken cancellationToken);

        Task<bool> UpdateLastSyncDateAsync(IEnumerable<LdapSyncItemModel> model, CancellationToken cancellationToken);
    }
}
