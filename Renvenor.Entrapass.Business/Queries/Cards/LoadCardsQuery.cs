using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Cards
{
    /// <summary>
    /// Loads the card rows whose fields contain a text (all cards with an empty text), at most
    /// numberOfCards of them. The answer is the rows (ArrayOfSmartLinkDataRowDTO); a server error
    /// comes as the error.
    /// </summary>
    public class LoadCardsQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string contains;
        private readonly int numberOfCards;

        public LoadCardsQuery(RenvenorContext context, string contains, int numberOfCards = 1000)
        {
            Context = context;
            this.contains = contains;
            this.numberOfCards = numberOfCards;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>()
                .GetListOfCards(Context.Operator.SdKey, string.Empty, contains ?? string.Empty, numberOfCards, string.Empty, string.Empty, string.Empty, string.Empty)
                .ErrorsAsExceptions();
        }
    }
}
