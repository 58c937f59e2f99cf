/*
 * Lists the integrations of one gateway from the Integrations endpoint, passing the gateway as the
 * gatewayID parameter, and deserializes the reply into ArrayOfPanelIntegrationsDTO. It sends the
 * same request as the details query, minus integrationID.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using System;
using System.Globalization;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetPanelIntegrationsListByGatewayRestQuery : BaseEntrapassRest
    {
        private readonly int gatewayId;
        private readonly Guid sdKey;

        public GetPanelIntegrationsListByGatewayRestQuery(Guid sdKey, int gatewayId)
        {
            this.sdKey = sdKey;
            this.gatewayId = gatewayId;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .Endpoint("Integrations")
            .SessionKey(sdKey)
            .Param("gatewayID", gatewayId.ToString(CultureInfo.InvariantCulture))
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                                q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<ArrayOfPanelIntegrationsDTO, ArrayOfPanelIntegrationsDTO>(response.Stream));
        }  
    }
}
