/*
 * Retrieves the graphic double-click definitions and deserializes them as
 * GraphicDblClickDefinitionsDTO. The request carries nothing beyond the session key, so every call
 * with a given sdKey asks for the same "GraphicDblClickDefinitions" resource.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Maps
{
    internal class GetDblClickDescriptionsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetDblClickDescriptionsRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GraphicDblClickDefinitions")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            // Tracing happens before ToQuery, so the builder that is recorded is the one whose Uri
            // is also passed to SelectResponse.
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<GraphicDblClickDefinitionsDTO, GraphicDblClickDefinitionsDTO>(response.Stream));
        }
    }
}
