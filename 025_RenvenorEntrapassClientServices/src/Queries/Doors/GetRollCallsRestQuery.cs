/*
 * Lists roll calls from the fixed GetRollCall path and deserializes them into a RollCallsDTO, with
 * the session key as the only input.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
    internal class GetRollCallsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetRollCallsRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GetRollCall")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // SelectResponse receives the query, the URI string read from the builder after
            // ToQuery, an empty-string factory and the deserializer.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<RollCallsDTO, RollCallsDTO>(response.Stream));
        }
    }
}
