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
    /// Loads a card's badge (CardBadgeDTO) laid out by a badge layout (empty: the card's own); a
    /// server error comes as the error.
    /// </summary>
    public class GetCardBadgesQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string cardId;
        private readonly string badgeLayoutId;

        public GetCardBadgesQuery(RenvenorContext context, string cardId, string badgeLayoutId)
        {
            Context = context;
            this.cardId = cardId;
            this.badgeLayoutId = badgeLayoutId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().GetCardBadges(Context.Operator.SdKey, cardId, badgeLayoutId).ErrorsAsExceptions();
        }
    }
}
