/*
 * Implements ILdapService as thin calls through the inherited CommandHandler: the two reads map
 * their DTOs to models, and the two writes map models to DTOs before sending them.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// The directory synchronisations configured on the server and what the LDAP service reports
    /// back to it.
    /// </summary>
    public class LdapService : ServiceBase, ILdapService
    {
        /// <summary>
        /// The service keeps no state of its own; the ISmartService goes to ServiceBase.
        /// </summary>
        public LdapService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Takes no filter; every configuration the query returns is mapped.
        /// </summary>
        public async Task<IEnumerable<LdapConfigurationModel>> GetListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<LdapConfigurationModel>>(await CommandHandler.ExecuteGetAsync(new GetLDAPConfigurationsCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<AsyncCommandInfoModel>> GetAsyncCommandInfoListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<AsyncCommandInfoModel>>(await CommandHandler.ExecuteGetAsync(new GetAsynchronousCommandsCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Returns the handler's task as a plain Task, so the caller gets no success flag, unlike
        /// UpdateLastSyncDateAsync below.
        /// </summary>
        public Task UpdateLdapInformationListAsync(IEnumerable<LdapInformationModel> model, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteUpdateAsync(new SetLDAPInformationsCommandQuery(Map<LDAPInformationsDto>(model)), cancellationToken);

        /// <summary>
        /// The whole sequence of sync items is mapped into one LDAPSyncItemsDto and sent in a
        /// single update.
        /// </summary>
        public async Task<bool> UpdateLastSyncDateAsync(IEnumerable<LdapSyncItemModel> model, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateLDAPLastSyncCommandQuery(Map<LDAPSyncItemsDto>(model)), cancellationToken).ConfigureAwait(false);
    }
}
