/*
 * Wraps one mobile credential deletion as a command. The constructor captures the card id, card
 * number and mobile id along with the context. Execute sends them in that same order, after the
 * operator's SdKey, to the card service.
 */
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
    /// Deletes one mobile credential of a card holder, named by its card number and id; a server
    /// error comes as the error.
    /// </summary>
    public class DeleteHidMobileAccessDeleteMobileIdQuery : IAsyncCommand<RenvenorContext>
    {
        private readonly string cardId;
        private readonly string cardNumber;
        private readonly string mobileId;

        public DeleteHidMobileAccessDeleteMobileIdQuery(string cardId, string cardNumber, string mobileId, RenvenorContext context)
        {
            Context = context;
            this.cardId = cardId;
            this.cardNumber = cardNumber;
            this.mobileId = mobileId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The card service is resolved each time Execute runs rather than being kept in a
            // field. Context.Operator must already be set when the command runs.
            return ServiceProvider.Instance.Resolve<ICardService>().HidMobileAccessDeleteMobileIdCommand(Context.Operator.SdKey, cardId, cardNumber, mobileId).ErrorsAsExceptions();
        }
    }
}
