/*
 * Builds a GET request on the GetListOwner endpoint from ListOwnerOptions and deserializes the
 * reply as an ArrayOfSmartLinkDataRowDto. It mirrors GetListOwnerByCommandQuery except in how the
 * component is identified.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic
{
    /// <summary>
    /// Queries all components of the requested owner by component type and sub component id.
    /// </summary>
    public class GetListOwnerCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        readonly ListOwnerOptions options;

        public GetListOwnerCommandQuery(ListOwnerOptions options)
        {
            this.options = options;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // ComponentType sends the enum's name through ToString() rather than its integer
            // value. An enum value with no named member falls back to its digits. Other mappings
            // match the sibling queries: SubComponentId is sent only when non-zero, extraFields is
            // comma-joined when non-null, and SiteSupported maps null, true and false to "0", "2"
            // and "1".
            var q = QueryBuilder.Create(system.Uri)
                .Endpoint("GetListOwner")
                .SessionKey(sessionKey)

                // *** Parameters ***
                .UrlParameter("ownerID", options.OwnerId)
                .UrlParameter("ComponentType", options.Component.ToString())
                .UrlParameter("SubComponentId", (int)options.SubComponent, () => options.SubComponent != 0)
                .UrlParameter("listFilter", options.ListFilter)
                .UrlParameter("includeUndefined", options.IncludeUndefined ? "1" : "0")
                .UrlParameter("extraFields", options.ExtraFields == null ? string.Empty : string.Join(",", options.ExtraFields), () => options.ExtraFields != null)
                .UrlParameter("associateGroup", options.AssociateGroup ? "1" : "0")
                .UrlParameter("SiteSupported", (options.SiteSupported == null ? "0" : (options.SiteSupported.Value ? "2" : "1")))
                .UrlParameter("ExcludeFromDA", (int)options.DeviceAssociation)
                .UrlParameter("FieldID", options.FieldId)
                .UrlParameter("physicalAddress", (int?)options.PhysicalAddress);

            // Sends as a GET and returns the task that yields the parsed rows.
            return q.Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
