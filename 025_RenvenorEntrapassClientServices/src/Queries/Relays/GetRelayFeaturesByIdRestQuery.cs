/*
 * Loads the features of one relay by id and deserializes them as RelayFeaturesDTO. Unlike the
 * plain relay query, the deserialized object is passed through RestResponse.Wrap before the
 * selector returns it.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Relays
{
    internal class GetRelayFeaturesByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// relayId goes into the path unchecked.
        /// </summary>
        private readonly string relayId;

        internal GetRelayFeaturesByIdRestQuery(Guid sdKey, string relayId)
        {
            this.sdKey = sdKey;
            this.relayId = relayId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The path segment is the plural "RelaysFeatures", even though the query takes a
            // single relayId.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("RelaysFeatures/{0}", relayId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<RelayFeaturesDTO, RelayFeaturesDTO>(response.Stream)));
        }
    }
}
