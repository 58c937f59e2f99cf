using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Cards
{
    /// <summary>
    /// Sends a card holder's HID invitation ("1" in sendInvite) and/or issues a mobile ID of a part
    /// number ("1" in issueMobileId), into a credential container when one is named ("0": none).
    /// The server answers the card's updated HID information; a server error comes as the error.
    /// </summary>
    public class SendHidMobileAccessSendInviteAndIssueMobileId : IAsyncCommand<RenvenorContext>
    {
        private readonly string cardId;
        private readonly string sendInvite;
        private readonly string issueMobileId;
        private readonly string partNumber;
        private readonly string containerId;

        public SendHidMobileAccessSendInviteAndIssueMobileId(string cardId, string sendInvite, string issueMobileId, string partNumber, string containerId, RenvenorContext context)
        {
            Context = context;
            this.cardId = cardId;
            this.sendInvite = sendInvite;
            this.issueMobileId = issueMobileId;
            this.partNumber = partNumber;
            this.containerId = containerId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>()
                .HidMobileAccessSendInviteAndIssueMobileIdCommand(Context.Operator.SdKey, cardId, sendInvite, issueMobileId, partNumber, containerId)
                .ErrorsAsExceptions();
        }
    }
}
