using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Provides extensions methods for <see cref="IGatewayService"/>.
    /// </summary>
    public static class GatewayServiceExtensions
    {
        /// <summary>
        /// Gets the complete list of Gateway objects contained in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IGatewayService"/> interface.</param>
        /// <returns>An object enumeration containing <see cref="GatewayModel"/> objects.</returns>
        public static Task<IEnumerable<GatewayModel>> GetListAsync(this IGatewayService service)
        {
            // Fixes the extra fields at Standard, so only the default property set is joined. Use
            // the synchronous GetList with another flag value when linked fields are needed.
            return service.GetListAsync(GatewayExtraFieldType.Standard, default(CancellationToken));
        }

        /// <summary>
        /// Gets the list of Gateway objects contained in Entrapass Database and the linked fields specified, if any.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IGatewayService"/> interface.</param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use GatewayReferenceFields enum type to build this value with the list of available reference type properties.</param>
        /// <returns>An object enumeration containing <see cref="GatewayModel"/> objects.</returns>
        public static IEnumerable<GatewayModel> GetList(this IGatewayService service, GatewayExtraFieldType extraFields = GatewayExtraFieldType.Standard) => AsyncHelper.RunSync(() => service.GetListAsync(extraFields, CancellationToken.None));

        /// <summary>
        /// Gets the list of Gateway objects contained in Entrapass DatabaseID, select only the default set of properties
        /// </summary>
        /// <param name="service">The <see cref="IGatewayService"/> class.</param>
        /// <returns>An object enumeration containing <see cref="GatewayModel"/> objects.</returns>
        public static Task<IEnumerable<GatewayModel>> GetListForSiteAsync(this IGatewayService service)
        {
            // Same defaults as GetListAsync, but routed to the site query. The default token means
            // the caller cannot cancel this request.
            return service.GetListForSiteAsync(GatewayExtraFieldType.Standard, default(CancellationToken));
        }

        /// <summary>
        /// Gets the list of Gateway objects contained in Entrapass Database and the linked fields specified, if any.
        /// </summary>
        ///<param name="service">The <see cref="IGatewayService"/> class.</param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use GatewayReferenceFields enum type to build this value with the list of available reference type properties.</param>
        /// <returns>An object enumeration containing <see cref="GatewayModel"/> objects.</returns>
        public static IEnumerable<GatewayModel> GetListForSite(this IGatewayService service, GatewayExtraFieldType extraFields = GatewayExtraFieldType.Standard) => AsyncHelper.RunSync(() => service.GetListForSiteAsync(extraFields, CancellationToken.None));

        /// <summary>
        /// Reloads the specified gateway that executes a delete then an add operations on Entrapass Database.
        /// </summary>
        /// <param name="service">The <see cref="IGatewayService"/> class.</param>
        /// <param name="gatewayId">The gateway database id to be reloaded</param>
        /// <returns>A <see cref="Task{Boolean}"/> that represents the asynchronous operation.</returns>
        public static bool Reload(this IGatewayService service, int gatewayId) => AsyncHelper.RunSync(() => service.ReloadAsync(gatewayId, CancellationToken.None));

    }
}
