/*
 * Removes a HID user from a card. Execute builds a query from the session key, cardId and
 * HIDUserID, traces the builder, and passes the query to SelectResponse with empty request text
 * and a selector that returns RestResponse.Empty whatever the server answers.
 */
using Indeed;
using Indeed.Query;
using Indeed.Services;
using System;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Client.Services.Rest;
using Renvenor.Entrapass.Exceptions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
    public class HidMobileAccessDeleteHIDUserRestCommand : BaseEntrapassRest
    {
        private readonly Guid _sdKey;
        private readonly string _cardId;
        private readonly string _hidUserId;

        public HidMobileAccessDeleteHIDUserRestCommand(Guid sdKey, string cardId, string _hidUserId)
        {
            _sdKey = sdKey;
            this._cardId = cardId;
            // The parameter has the same name as the field, so this. is what makes the assignment
            // reach the field; without it the parameter would be assigned to itself and the field
            // would stay null.
            this._hidUserId = _hidUserId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = endPoint
                .Create()
                .FormatedEndpoint("HIDMobileAccessDeleteHIDUser")
                .SessionKey(_sdKey)
                .Param("cardId", _cardId)
                .Param("HIDUserID", _hidUserId)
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
