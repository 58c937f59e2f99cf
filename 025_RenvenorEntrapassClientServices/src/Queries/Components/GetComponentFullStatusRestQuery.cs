/*
 * Requests the full status of one component at ComponentFullStatus/{0} for the sdKey session. The
 * reply is deserialized into a single ComponentFullStatusDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Components
{
    internal class GetComponentFullStatusRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string componentId;

        internal GetComponentFullStatusRestQuery(Guid sdKey, string componentId)
        {
            this.sdKey = sdKey;
            this.componentId = componentId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // With componentId "15" the path becomes ComponentFullStatus/15. The id is inserted as
            // given, so formatting it is up to the caller.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("ComponentFullStatus/{0}", componentId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ComponentFullStatusDTO, ComponentFullStatusDTO>(response.Stream));
        }
    }
}
