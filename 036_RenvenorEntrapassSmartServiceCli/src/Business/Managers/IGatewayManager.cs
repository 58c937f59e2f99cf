/*
 * Declares two asynchronous, cancellable calls that return gateway lists.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;

    public interface IGatewayManager
    {
        Task<IEnumerable<GatewayModel>> GetListAsync(CancellationToken cancellationToken);

        /// <summary>
        /// The site-based list takes no site argument, only the CancellationToken.
        /// </summary>
        Task<IEnumerable<GatewayModel>> GetListForSiteAsync(CancellationToken cancellationToken);
    }
}
