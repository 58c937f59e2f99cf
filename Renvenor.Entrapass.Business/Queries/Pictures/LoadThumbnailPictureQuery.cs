using System;
using System.IO;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Caching;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Pictures
{
    /// <summary>
    /// A card holder's small picture (the client services' thumbnail); with useCache, one this query loaded before is
    /// taken from the client's cache (CacheManager), and a loaded one is kept there. A server error
    /// comes as the error.
    /// </summary>
    public class LoadThumbnailPictureQuery
    {
        private readonly string cardId;
        private readonly bool useCache;

        public LoadThumbnailPictureQuery(string cardId, RenvenorContext context, bool useCache)
        {
            this.cardId = cardId;
            Context = context;
            this.useCache = useCache;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<CardThumbnailInfo> Execute()
        {
            var cached = useCache ? CacheManager.Find<CardThumbnailInfo>(thumbnail => thumbnail.CardId == cardId) : null;
            if (cached != null)
            {
                return Observable.Return(cached);
            }

            return ServiceProvider.Instance.Resolve<IPictureService>().GetThumbnailPicture(Context.Operator.SdKey, cardId)
                .ErrorsAsExceptions()
                .Select(response => new CardThumbnailInfo(((ValueRestResponse<MemoryStream>)response).Value) { CardId = cardId })
                .Do(thumbnail =>
                {
                    if (useCache)
                    {
                        CacheManager.Add(thumbnail);
                    }
                });
        }
    }
}
