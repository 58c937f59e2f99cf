/*
 * Sends a request that removes a mobile id from a card, naming the card by both cardID and
 * cardNumber along with the mobileID, under the given session key. Execute traces the builder
 * before turning it into a query, then returns SelectResponse with empty request text and a
 * selector that yields RestResponse.Empty whatever the server replies.
 */
using System;
using Indeed;
using Indeed.Query;
using Indeed.Services;

using Renvenor.Entrapass.Client.Services.Rest;
using Renvenor.Entrapass.Exceptions;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
    public class HidMobileAccessDeleteMobileIdRestCommand : BaseEntrapassRest
    {
        private readonly Guid _sdKey;
        private readonly string _cardId;
        private readonly string _cardNumber;
        private readonly string _mobileId;

        /// <summary>
        /// The constructor is internal, so only code in the same assembly can create this command;
        /// the values are stored as given, with no null checks.
        /// </summary>
        internal HidMobileAccessDeleteMobileIdRestCommand(Guid sdKey, string cardId, string cardNumber, string mobileId)
        {
            _sdKey = sdKey;
            _cardId = cardId;
            _cardNumber = cardNumber;
            _mobileId = mobileId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = endPoint
                .Create()
                .FormatedEndpoint("HIDMobileAccessDeleteMobileId")
                .SessionKey(_sdKey)
                .Param("cardID", _cardId)
                .Param("cardNumber", _cardNumber)
                .Param("mobileID", _mobileId)
                .Put()
                .Delete()
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);

            var query = builder.ToQuery();

            return SelectResponse(
                query,
                builder.Uri.ToString(),
                () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
