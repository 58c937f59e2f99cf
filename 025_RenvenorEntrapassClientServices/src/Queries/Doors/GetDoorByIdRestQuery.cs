/*
 * Fetches a single door by id. Execute builds a request for the Doors/{0} path with the session
 * key and traces the builder, then turns it into a query and hands it to SelectResponse, whose
 * deserializer reads the response stream as a DoorDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
    internal class GetDoorByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Inserted as the {0} argument of the path pattern, so an id of 7 gives Doors/7.
        /// </summary>
        private readonly string doorId;

        internal GetDoorByIdRestQuery(Guid sdKey, string doorId)
        {
            this.sdKey = sdKey;
            this.doorId = doorId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Doors/{0}", doorId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<DoorDTO, DoorDTO>(response.Stream));
        }
    }
}
