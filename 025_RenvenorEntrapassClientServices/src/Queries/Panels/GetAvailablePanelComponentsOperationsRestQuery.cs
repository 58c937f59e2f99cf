/*
 * Asks which panel component operations are available under one gateway, through
 * Owners/{gatewayId}/AvailablePanelComponentsOperations, and deserializes the reply into
 * OperationInfosDTO. The gateway id is kept as an int and goes into the path template when Execute
 * runs.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetAvailablePanelComponentsOperationsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int gatewayId;

        public GetAvailablePanelComponentsOperationsRestQuery(Guid sdKey, int gatewayId)
        {
            this.sdKey = sdKey;
            this.gatewayId = gatewayId;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Owners/{0}/AvailablePanelComponentsOperations", gatewayId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(q);

            // The selector is held in a typed Func, which fixes its input as QueryResponse and its
            // output as IRestResponse before it reaches SelectResponse.
            Func<QueryResponse, IRestResponse> selectorFn =
                   (r => DeserializeWithoutNamespaces<OperationInfosDTO, OperationInfosDTO>(r.Stream));

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               selectorFn);
        } 
    }
}
