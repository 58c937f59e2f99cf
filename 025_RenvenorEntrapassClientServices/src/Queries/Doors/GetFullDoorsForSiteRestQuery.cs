/*
 * Lists the doors of one site in full form: it reads the path Sites/{0}/DoorsFull and deserializes
 * the stream as ArrayOfDoorDTO instead of the light component array.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Doors
{
    internal class GetFullDoorsForSiteRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string siteId;

        internal GetFullDoorsForSiteRestQuery(Guid sdKey, string siteId)
        {
            this.sdKey = sdKey;
            this.siteId = siteId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Sites/{0}/DoorsFull", siteId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfDoorDTO, ArrayOfDoorDTO>(response.Stream));
        }
    }
}
