/*
 * Cancels a badge request using the card number instead of the card id. It sends a PUT with no
 * body to BadgeRequestCancelByCardNumber, carrying the session key, with the number as the
 * cardNumber query parameter.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
    internal class CancelBadgeRequestByCardNumberRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// The number goes into the query string as given, and this class neither validates nor
        /// reformats it.
        /// </summary>
        private readonly string cardNumber;

        internal CancelBadgeRequestByCardNumberRestCommand(Guid sdKey, string cardNumber)
        {
            this.sdKey = sdKey;
            this.cardNumber = cardNumber;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("BadgeRequestCancelByCardNumber")
                .Put()
                .SessionKey(sdKey)
                .Param("cardNumber", cardNumber)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
