/*
 * Async contract for gateways: list all of them or the site's, as GatewayModel items, and reload
 * one by integer id with a bool outcome.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IGatewayService
    {
        /// <summary>
        /// extraFields is GatewayExtraFieldType.Standard when a caller omits it.
        /// </summary>
        Task<IEnumerable<GatewayModel>> GetListAsync(GatewayExtraFieldType extraFields = GatewayExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<GatewayModel>> GetListForSiteAsync(GatewayExtraFieldType extraField = GatewayExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> ReloadAsync(int gatewayId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
