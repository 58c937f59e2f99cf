using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service for accessing Gateway from web
    /// </summary>
    public class GatewayService
    {
        private readonly ISmartServiceContext context;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Smart Service context</param>
        public GatewayService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Gets all gateways for site with no extra fields
        /// </summary>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns list of gateways</returns>
        public Task<IEnumerable<GatewayModel>> GetListForSiteAsync(CancellationToken cancellationToken = default)
        {
            // Passes Undefined so that only the base gateway fields are loaded. Use GetListAsync
            // when extra fields are needed.
            return context.Gateway.GetListForSiteAsync(GatewayExtraFieldType.Undefined, cancellationToken);
        }

        /// <summary>
        /// Gets gateways with specific (optional) properties
        /// </summary>
        /// <param name="extraField">Flags enum to specific properties that we want to load</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns list of gateways</returns>
        public Task<IEnumerable<GatewayModel>> GetListAsync(GatewayExtraFieldType extraField, CancellationToken cancellationToken = default)
        {
            // extraField is a flags enum, so several extra properties can be combined in one
            // request.
            return context.Gateway.GetListAsync(extraField, cancellationToken);
        }

        /// <summary>
        /// Reloads specific <paramref name="gatewayId"/>
        /// </summary>
        /// <param name="gatewayId">Id of gateway to reload</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>True if reload is successfully performed, false otherwise</returns>
        public Task<bool> ReloadAsync(int gatewayId, CancellationToken cancellationToken)
        {
            // The result reports whether the backend performed the reload. The gateway id is
            // passed on unchecked.
            return context.Gateway.ReloadAsync(gatewayId, cancellationToken);
        }
    }
}
