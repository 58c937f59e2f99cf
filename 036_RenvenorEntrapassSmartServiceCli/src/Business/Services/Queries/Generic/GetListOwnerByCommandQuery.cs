/*
 * Sends a GET request to the GetListOwnerBy endpoint for one owner, turns ListOwnerOptions into
 * URL parameters and deserializes the reply into an ArrayOfSmartLinkDataRowDto. The constructor
 * only stores the options, which are read in ExecuteAsync. That method's session key goes out as
 * sdKey.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Generic
{
    /// <summary>
    ///    Get list owner by commands class.
    /// </summary>
    public class GetListOwnerByCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    List owner by  options.
        /// </summary>
        private readonly ListOwnerOptions options;

        /// <summary>
        ///    Initializes a new instance of the <see cref="GetListOwnerByCommandQuery" /> class.
        /// </summary>
        public GetListOwnerByCommandQuery(ISystemBase system, ListOwnerOptions options)
        {
            // Both arguments are stored unchecked, and every option is read later, when
            // ExecuteAsync builds the URL.
            this.system = system;
            this.options = options;
        }

        /// <summary>
        ///    Execute query asynchronously.
        /// </summary>
        /// <param name="sessionKey">Token string.</param>
        /// <param name="cancellationToken">Cancel token.</param>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Unlike the GetList query, the key is named sdKey, ownerID is added, and ComponentId
            // is the numeric enum value. listFilter has no condition, so it is passed even when
            // null. SiteSupported null, true and false give "0", "2" and "1". ExtraFields
            // {"A","B"} gives "A,B", and that parameter is conditioned on ExtraFields being
            // non-null.
            return this.system.Uri
                .Create()
                .Endpoint("GetListOwnerBy")
                .UrlParameter("sdKey", sessionKey)
                .UrlParameter("ownerID", this.options.OwnerId)
                .UrlParameter("ComponentId", (int)this.options.Component)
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
