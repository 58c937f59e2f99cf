/*
 * Fetches the details of one integration on one gateway from the Integrations endpoint and
 * deserializes the reply into PanelIntegrationDetailsDTO. Both ids are sent as query parameters
 * rather than path segments. GetPanelIntegrationsListByGatewayRestQuery calls the same endpoint
 * with gatewayID alone, so integrationID is what sets this request apart.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using System;
using System.Globalization;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetPanelIntegrationDetailsByIdRestQuery : BaseEntrapassRest
    {
        private readonly int gatewayId;
        private readonly int integrationId;
        private readonly Guid sdKey;

        public GetPanelIntegrationDetailsByIdRestQuery(Guid sdKey, int gatewayId,int integrationId)
        {
            this.sdKey = sdKey;
            this.gatewayId = gatewayId;
            this.integrationId = integrationId;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .Endpoint("Integrations")
            .SessionKey(sdKey)
            .Param("gatewayID", gatewayId.ToString(CultureInfo.InvariantCulture))
            .Param("integrationID", integrationId.ToString(CultureInfo.InvariantCulture))
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<PanelIntegrationDetailsDTO, PanelIntegrationDetailsDTO>(response.Stream));
        } 
    }
}
