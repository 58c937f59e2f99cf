/*
 * Asks the server to send an invitation and issue a mobile id for a card, and returns the HID
 * service information it replies with. The constructor only stores the strings, so sendInvite and
 * issueMobileId go out as text exactly as the caller wrote them. Execute builds the query, traces
 * it, and deserializes the reply stream into a HidServiceInformationDto.
 */
using Indeed;
using Indeed.Query;
using Indeed.Services;
using System;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Client.Services.Rest;
using Renvenor.Entrapass.Exceptions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
    public class HidMobileAccessSendInviteAndIssueMobileIdRestCommand : BaseEntrapassRest
    {
        private readonly Guid _sdKey;
        private readonly string _cardId;
        private readonly string _sendInvite;
        private readonly string _issueMobileId;
        private readonly string _partNumber;
        private readonly string _containerId;

        public HidMobileAccessSendInviteAndIssueMobileIdRestCommand(Guid sdKey, string cardId, string sendInvite, string issueMobileId, string partNumber, string containerId)
        {
            _sdKey = sdKey;
            _cardId = cardId;
            _sendInvite = sendInvite;
            _issueMobileId = issueMobileId;
            _partNumber = partNumber;
            _containerId = containerId;
        }


        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {

            var builder = endPoint
                .Create()
                .Endpoint("HIDMobileAccessSendInviteAndIssueMobileId")
                .SessionKey(_sdKey)
                .Param("cardID", _cardId)
                .Param("sendInvite", _sendInvite)
                .Param("issueMobileID", _issueMobileId)
                .Param("partNumber", _partNumber)
                .Param<string>("containerID", _containerId, () => _containerId != null)
                .Put()
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);

            var query = builder.ToQuery();

            // Both type arguments are HidServiceInformationDto, and the deserialized object is
            // returned directly as the command's IRestResponse, with no Wrap call.
            Func<QueryResponse, IRestResponse> selectResponse = r =>
            {
                return DeserializeWithoutNamespaces<HidServiceInformationDto, HidServiceInformationDto>(r.Stream);
            };

            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, selectResponse);

        }
    }
}
