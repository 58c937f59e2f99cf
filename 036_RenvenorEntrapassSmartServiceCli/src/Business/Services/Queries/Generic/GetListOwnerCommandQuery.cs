/*
 * Sends a GET request to the GetListOwner endpoint for one owner and deserializes the reply into
 * an ArrayOfSmartLinkDataRowDto. It builds the same parameters as the GetListOwnerBy query, except
 * that the component goes out by enum name under ComponentType rather than by number.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Generic
{
    /// <summary>
    ///    Get list owner commands class.
    /// </summary>
    public class GetListOwnerCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    List options.
        /// </summary>
        private readonly ListOwnerOptions options;

        /// <summary>
        ///    Initializes a new instance of the <see cref="GetListOwnerCommandQuery" /> class.
        /// </summary>
        public GetListOwnerCommandQuery(ISystemBase system, ListOwnerOptions options)
        {
            // Both arguments are stored unchecked, and the options are read only when ExecuteAsync
            // runs.
            this.system = system;
            this.options = options;
        }

        /// <summary>
        ///    Execute query asynchronously.
        /// </summary>
        /// <param name="sessionKey">Token string.</param>
        /// <param name="cancellationToken">Cancel token. </param>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Component.ToString() sends the enum member's name, or its number if the value
            // matches no member, while SubComponent and DeviceAssociation stay numeric.
            // SubComponentId is conditioned on a nonzero value and extraFields on non-null
            // ExtraFields, while listFilter has no condition. SiteSupported null, true and false
            // give "0", "2" and "1".
            return this.system.Uri
                .Create()
                .Endpoint("GetListOwner")
                .UrlParameter("sdKey", sessionKey)
                .UrlParameter("ownerID", this.options.OwnerId)
                .UrlParameter("ComponentType", this.options.Component.ToString())
                .UrlParameter("SubComponentId", (int)this.options.SubComponent, () => (int)this.options.SubComponent != 0)
                .UrlParameter("listFilter", this.options.ListFilter)
                .UrlParameter("includeUndefined", this.options.IncludeUndefined ? "1" : "0")
                .UrlParameter("extraFields", this.options.ExtraFields == null ? string.Empty : string.Join(",", this.options.ExtraFields), () => this.options.ExtraFields != null)
                .UrlParameter("SiteSupported", !this.options.SiteSupported.HasValue ? "0" : this.options.SiteSupported.Value ? "2" : "1")
                .UrlParameter("ExcludeFromDA", (int)this.options.DeviceAssociation)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
