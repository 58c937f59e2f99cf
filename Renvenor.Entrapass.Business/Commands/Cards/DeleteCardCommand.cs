/*
 * Holds a card id and a context until Execute. Execute then resolves ICardService from
 * ServiceProvider.Instance and passes it the card id and the SdKey of the context's current
 * operator.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Cards
{
    /// <summary>
    /// Deletes a card by its id; a server error comes as the error.
    /// </summary>
    public class DeleteCardCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string cardId;

        public DeleteCardCommand(RenvenorContext context, string cardId)
        {
            Context = context;
            this.cardId = cardId;
        }

        public RenvenorContext Context { get; private set; }

        /// <summary>
        /// Nothing is checked here: a null or empty cardId goes to the service as given.
        /// </summary>
        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().DeleteCard(Context.Operator.SdKey, cardId).ErrorsAsExceptions();
        }
    }
}
