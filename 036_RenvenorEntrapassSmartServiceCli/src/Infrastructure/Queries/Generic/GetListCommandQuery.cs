/*
 * Translates a ListOptions object into a GET request on the GetList endpoint and deserializes the
 * reply as an ArrayOfSmartLinkDataRowDto. The options are only read inside ExecuteAsync.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic
{
    /// <summary>
    /// Queries all components by requested component id.
    /// </summary>
    public class GetListCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        readonly ListOptions options;

        public GetListCommandQuery(ListOptions options)
        {
            this.options = options;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Several parameters have a condition attached: subComponentId only when non-zero,
            // listFilter only when not null, and extraFields only when not null. ExtraFields are
            // joined with commas, so ["A","B"] becomes "A,B". SiteSupported is three-way: null
            // sends "0", true sends "2" and false sends "1". Booleans become "1" or "0", and enums
            // are sent as their integer values.
            var q = QueryBuilder.Create(system.Uri)
                .Endpoint("GetList")
                .SessionKey(sessionKey)

                // *** Parameters ***
                .UrlParameter("componentId", (int)options.Component)
                .UrlParameter("subComponentId", (int)options.SubComponent, () => options.SubComponent != 0)
                .UrlParameter("listFilter", options.ListFilter, () => options.ListFilter != null)
                .UrlParameter("includeUndefined", options.IncludeUndefined ? "1" : "0")
                .UrlParameter("extraFields", options.ExtraFields != null ? string.Join(",", options.ExtraFields) : string.Empty, () => options.ExtraFields != null)
                .UrlParameter("SiteSupported", (options.SiteSupported == null ? "0" : (options.SiteSupported.Value ? "2" : "1")))
                .UrlParameter("ExcludeFromDA", (int)options.DeviceAssociation)
                .UrlParameter("FieldID", options.FieldId)
                .UrlParameter("physicalAddress", (int?)options.PhysicalAddress);

            // Get() sets the HTTP method before ToQuery finalizes the request for sending.
            return q.Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
