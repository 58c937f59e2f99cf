/*
 * Lists gateways and asks a gateway to reload. The lists build generic list queries from
 * ListOptions for ComponentType.Gateway and map the rows into GatewayModel items. The chosen
 * extra-field value is turned into a string array with ToStringArray and set as the options'
 * ExtraFields.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class GatewayService : ServiceBase, IGatewayService
    {
        public GatewayService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Apart from SiteSupported being set, GetListForSiteAsync builds the same options as this
        /// list. Both therefore send the same ExtraFields for a given extra-field value.
        /// </summary>
        public async Task<IEnumerable<GatewayModel>> GetListAsync(GatewayExtraFieldType extraFields = GatewayExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<GatewayModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Gateway) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The gateways that may hold sites.
        /// </summary>
        public async Task<IEnumerable<GatewayModel>> GetListForSiteAsync(GatewayExtraFieldType extraField = GatewayExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<GatewayModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Gateway) { SiteSupported = true, ExtraFields = extraField.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The reload is sent as a controller reload query with the gateway id as text. The boolean
        /// returned by the update path is passed straight back.
        /// </summary>
        public async Task<bool> ReloadAsync(int gatewayId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new ControllerReloadCommandQuery(gatewayId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);
    }
}
