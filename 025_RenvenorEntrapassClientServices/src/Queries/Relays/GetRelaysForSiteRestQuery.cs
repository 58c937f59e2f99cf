/*
 * Lists the relays of one site and deserializes them as ArrayOfLightComponentOfRelayDTO. It has
 * the same shape as the site input query, with "Sites/{0}/Relays" as the path and siteId filling
 * the placeholder.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Relays
{
    internal class GetRelaysForSiteRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string siteId;

        internal GetRelaysForSiteRestQuery(Guid sdKey, string siteId)
        {
            this.sdKey = sdKey;
            this.siteId = siteId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // siteId is not validated here. Whatever string the caller passes is used in the path.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Sites/{0}/Relays", siteId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfLightComponentOfRelayDTO, ArrayOfLightComponentOfRelayDTO>(response.Stream));
        }
    }
}
