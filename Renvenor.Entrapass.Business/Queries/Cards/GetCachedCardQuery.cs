/*
 * Looks in CacheManager for a CardDTO whose ID equals cardId and, on a hit, returns it at once
 * without a service call. On a miss it runs GetCardQuery, and Do adds each response to the cache
 * when it is a CardDTO. The next query for the same id is then served from the cache.
 */
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Business.Caching;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Cards
{
    /// <summary>
    /// One card (CardDTO) by its id from the client's cache (CacheManager), else loaded (GetCardQuery) and cached.
    /// </summary>
    public class GetCachedCardQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string cardId;

        public GetCachedCardQuery(RenvenorContext context, string cardId)
        {
            Context = context;
            this.cardId = cardId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            var cached = CacheManager.Find<CardDTO>(card => card.ID == cardId);
            if (cached != null)
            {
                return AsyncData.Return<IRestResponse>(cached);
            }

            return new GetCardQuery(Context, cardId).Execute().Do(response =>
            {
                var card = response as CardDTO;
                // A response that is not a CardDTO still reaches the caller but is not cached.
                if (card != null)
                {
                    CacheManager.Add(card);
                }
            }).AsAsyncData();
        }
    }
}
