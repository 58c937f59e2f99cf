/*
 * Resolves ICardService at Execute time and asks it for one card by id, using the operator's
 * SdKey. GetCachedCardQuery calls this query on a cache miss. It always goes to the service and
 * never reads the cache itself.
 */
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
    /// Loads one card (CardDTO) by its id; a server error comes as the error.
    /// </summary>
    public class GetCardQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string cardId;

        public GetCardQuery(RenvenorContext context, string cardId)
        {
            Context = context;
            this.cardId = cardId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().GetCard(Context.Operator.SdKey, cardId).ErrorsAsExceptions();
        }
    }
}
