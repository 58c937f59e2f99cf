/*
 * Wraps one call to ICardService.HidMobileAccessDeleteHIDUserCommand. The card id and HID user id
 * are stored at construction and sent, with the operator's SdKey, each time Execute runs. The
 * class implements IAsyncCommand rather than IAsyncQuery, with the same Context and Execute shape.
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
    /// Removes a card holder's HID user; a server error comes as the error.
    /// </summary>
    public class DeleteHidMobileAccessDeleteHIDUserQuery : IAsyncCommand<RenvenorContext>
    {
        private readonly string cardId;
        private readonly string hidUserId;

        public DeleteHidMobileAccessDeleteHIDUserQuery(string cardId, string hidUserId, RenvenorContext context)
        {
            Context = context;
            this.cardId = cardId;
            this.hidUserId = hidUserId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // Both ids go to the service unchecked, so a null or empty id is passed on as it is.
            return ServiceProvider.Instance.Resolve<ICardService>().HidMobileAccessDeleteHIDUserCommand(Context.Operator.SdKey, cardId, hidUserId).ErrorsAsExceptions();
        }
    }
}
