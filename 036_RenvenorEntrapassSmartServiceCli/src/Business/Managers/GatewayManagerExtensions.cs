using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Extensions for the <see cref="IGatewayManager" /> object.
    /// </summary>
    public static class GatewayManagerExtensions
    {
        /// <summary>
        /// Gets the list asynchronous.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>The list</returns>
        public static Task<IEnumerable<GatewayModel>> GetListAsync(this IGatewayManager manager) => manager.GetListAsync(CancellationToken.None);

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>The list</returns>
        public static IEnumerable<GatewayModel> GetList(this IGatewayManager manager) => AsyncHelper.RunSync(manager.GetListAsync);

        /// <summary>
        /// Gets the list for site asynchronous.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>The list</returns>
        public static Task<IEnumerable<GatewayModel>> GetListForSiteAsync(this IGatewayManager manager) => manager.GetListForSiteAsync(CancellationToken.None);

        /// <summary>
        /// Gets the list for site.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>The list</returns>
        public static IEnumerable<GatewayModel> GetListForSite(this IGatewayManager manager) => AsyncHelper.RunSync(manager.GetListForSiteAsync);
    }
}
