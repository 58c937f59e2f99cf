/*
 * Replaces the card information labels in one call. The whole ArrayOfCardInfoLabelDTO is
 * serialized to namespace-free XML and PUT to CardInfoLabels with the session key, and the reply
 * maps to RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
    internal class UpdateCardInformationsRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ArrayOfCardInfoLabelDTO cardInfoLabels;

        internal UpdateCardInformationsRestCommand(Guid sdKey, ArrayOfCardInfoLabelDTO cardInfoLabels)
        {
            this.sdKey = sdKey;
            this.cardInfoLabels = cardInfoLabels;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // No State flag is set here, unlike in the single-card commands, so the array is sent
            // exactly as the caller built it.
            var stream = SerializeWithoutNamespaces(cardInfoLabels);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("CardInfoLabels")
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The string form is produced only if SelectResponse invokes the lambda.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(cardInfoLabels),
                response => RestResponse.Empty);
        }
    }
}
