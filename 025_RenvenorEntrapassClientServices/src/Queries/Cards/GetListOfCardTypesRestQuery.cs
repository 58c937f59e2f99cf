/*
 * Requests the CardTypes path under the stored sdKey. The reply stream is deserialized into an
 * ArrayOfSmartLinkDataRowDTO, with no extra parameters.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
    internal class GetListOfCardTypesRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetListOfCardTypesRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // A new builder per call keeps Execute free of shared state, so the same instance can
            // be run again against another endpoint.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("CardTypes")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
