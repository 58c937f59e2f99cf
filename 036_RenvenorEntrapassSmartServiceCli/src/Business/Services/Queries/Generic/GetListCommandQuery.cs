/*
 * Builds a GET request to the GetList endpoint, turns the stored ListOptions into URL parameters
 * and deserializes the reply into an ArrayOfSmartLinkDataRowDto. The constructor only keeps the
 * system and the options, and every option value is read when ExecuteAsync runs. The session key
 * given to ExecuteAsync goes out as the sdkey parameter.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Generic
{
    /// <summary>
    ///    Get list commands class.
    /// </summary>
    public class GetListCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    List options.
        /// </summary>
        private readonly ListOptions options;

        /// <summary>
        ///    Initializes a new instance of the <see cref="GetListCommandQuery" /> class.
        /// </summary>
        public GetListCommandQuery(ISystemBase system, ListOptions options)
        {
            // Neither argument is checked here, so a missing system or options value surfaces only
            // when ExecuteAsync dereferences it.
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
            // Component, SubComponent and DeviceAssociation go out as their numeric enum values.
            // SiteSupported maps null to "0", true to "2" and false to "1". ExtraFields such as
            // {"A","B"} becomes "A,B". The subComponentId, listFilter and extraFields parameters
            // each carry a condition that holds only for a nonzero sub-component or a non-null
            // value.
            return this.system.Uri
                .Create()
                .Endpoint("GetList")
                .UrlParameter("sdkey", sessionKey)
                .UrlParameter("componentId", (int)this.options.Component)
                .UrlParameter("subComponentId", (int)this.options.SubComponent, () => (int)this.options.SubComponent != 0)
                .UrlParameter("listFilter", this.options.ListFilter, () => this.options.ListFilter != null)
                .UrlParameter("includeUndefined", this.options.IncludeUndefined ? "1" : "0")
                .UrlParameter("extraFields", this.options.ExtraFields != null ? string.Join(",", this.options.ExtraFields) : string.Empty, () => this.options.ExtraFields != null)
                .UrlParameter("SiteSupported", !this.options.SiteSupported.HasValue ? "0" : this.options.SiteSupported.Value ? "2" : "1")
                .UrlParameter("ExcludeFromDA", (int)this.options.DeviceAssociation)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
