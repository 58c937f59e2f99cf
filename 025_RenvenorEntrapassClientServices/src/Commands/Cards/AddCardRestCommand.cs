/*
 * Creates a card. The CardDTO is flagged as added, serialized to namespace-free XML and POSTed to
 * Cards/0 with the session key, and the reply is deserialized with the int, int overload and
 * wrapped.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
    internal class AddCardRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly CardDTO card;

        internal AddCardRestCommand(Guid sdKey, CardDTO card)
        {
            this.sdKey = sdKey;
            this.card = card;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This is set before serializing so it is sent, and it changes the caller's CardDTO as
            // well.
            card.State = "Added";
            var stream = SerializeWithoutNamespaces(card);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Cards/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The lambda serializes the card a second time, to a string, and only if
            // SelectResponse calls it.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(card),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
