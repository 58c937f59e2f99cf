/*
 * Deletes a card with an HTTP DELETE to the path built from its string id. The request carries the
 * session key but no body, and whatever the server returns maps to RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
    internal class DeleteCardRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string cardId;

        internal DeleteCardRestCommand(Guid sdKey, string cardId)
        {
            this.sdKey = sdKey;
            this.cardId = cardId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // FormatedEndpoint puts cardId into the path, so an id of 42 gives Cards/42.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Cards/{0}", cardId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
