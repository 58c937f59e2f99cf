/*
 * Requests one card by id at Cards/{0} using the sdKey session. The reply stream is deserialized
 * into a single CardDTO rather than a row array.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
    internal class GetCardRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string cardId;

        internal GetCardRestQuery(Guid sdKey, string cardId)
        {
            this.sdKey = sdKey;
            this.cardId = cardId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // With cardId "7" the path becomes Cards/7. Fields are readonly, so repeated Execute
            // calls always target the same card.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Cards/{0}", cardId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<CardDTO, CardDTO>(response.Stream));
        }
    }
}
