/*
 * Lists the access panels from the AccessPanels endpoint for the sdKey session and deserializes
 * the reply into ArrayOfAccessPanelsDTO. The query takes no parameters. Execute builds it, writes
 * it to Tracer, and passes the query, its URI text and the stream selector to SelectResponse.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetAccessPanelsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        public GetAccessPanelsRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .Endpoint("AccessPanels")
            .SessionKey(sdKey)
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            // The second argument is the URI as text, and the third is a delegate that returns an
            // empty string.
            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<ArrayOfAccessPanelsDTO, ArrayOfAccessPanelsDTO>(response.Stream));
        } 
    }
}
