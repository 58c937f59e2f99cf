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
    /// Tells the server that one more badge of a card was printed (the card service's NewBadgePrinted); a server
    /// error comes as the error.
    /// </summary>
    public class IncreaseBadgePrintingIssueCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string cardId;

        public IncreaseBadgePrintingIssueCommand(string cardId, RenvenorContext context)
        {
            Context = context;
            this.cardId = cardId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().NewBadgePrinted(Context.Operator.SdKey, cardId).ErrorsAsExceptions();
        }
    }
}
