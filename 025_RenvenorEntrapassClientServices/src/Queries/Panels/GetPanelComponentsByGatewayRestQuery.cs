/*
 * Lists the panel components under one gateway through Owners/{gatewayId}/PanelComponents within
 * the sdKey session and deserializes the reply into ArrayOfLightComponentOfPanelComponentDTO. It
 * shares the Owners/{gatewayId} prefix with the available-operations query. The two differ only in
 * the last path segment and the target type.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetPanelComponentsByGatewayRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int gatewayId;

        public GetPanelComponentsByGatewayRestQuery(Guid sdKey, int gatewayId)
        {
            this.sdKey = sdKey;
            this.gatewayId = gatewayId;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Owners/{0}/PanelComponents", gatewayId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(q);

            // It is declared with its full Func type, so the lambda's QueryResponse input and
            // IRestResponse result are fixed before SelectResponse takes it.
            Func<QueryResponse, IRestResponse> selectorFn =
                   (r => DeserializeWithoutNamespaces<ArrayOfLightComponentOfPanelComponentDTO, ArrayOfLightComponentOfPanelComponentDTO>(r.Stream));

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               selectorFn);
        }
    }
}
