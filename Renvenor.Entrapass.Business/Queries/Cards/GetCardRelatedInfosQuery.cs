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
    /// Loads what the card details show of a card (CardRelatedInfosDTO): its numbers, badge state,
    /// thumbnail and last transactions; a server error comes as the error.
    /// </summary>
    public class GetCardRelatedInfosQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string cardId;

        public GetCardRelatedInfosQuery(RenvenorContext context, string cardId)
        {
            Context = context;
            this.cardId = cardId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().GetCardRelatedInfos(Context.Operator.SdKey, cardId).ErrorsAsExceptions();
        }
    }
}
