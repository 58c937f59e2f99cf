/*
 * Fetches the list of operations for each panel component from ListOperationsPanelComponents for
 * the sdKey session and deserializes it into ArrayOfOperationPanelComponentsDTO. No other input is
 * sent, so instances differ only by session key.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetListOperationsPanelComponentsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        public GetListOperationsPanelComponentsRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .Endpoint("ListOperationsPanelComponents")
            .SessionKey(sdKey)
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            // SelectResponse receives the built query, its URI text, a delegate that returns an
            // empty string, and the selector that reads the response stream.
            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<ArrayOfOperationPanelComponentsDTO, ArrayOfOperationPanelComponentsDTO>(response.Stream));
        } 
    }
}
