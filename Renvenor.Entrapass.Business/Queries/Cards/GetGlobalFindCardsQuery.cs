/*
 * Runs the global card search through ICardService and turns the reply into GlobalFindCardInfo
 * objects. The six inputs are stored at construction and passed to GetGlobalFindCards unchanged
 * and in the same order, so filter, listFilterType, paginationIndex and infoFilter stay as text.
 * Unlike the IAsyncQuery classes, Execute returns a plain IObservable of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Queries.Cards
{
    /// <summary>
    /// The cards the global search finds for a text (and an information text), at most
    /// numberOfCards of them from paginationIndex on; a server error comes as the error.
    /// </summary>
    public class GetGlobalFindCardsQuery
    {
        private readonly string filter;
        private readonly int numberOfCards;
        private readonly string listFilterType;
        private readonly string paginationIndex;
        private readonly string infoFilter;

        public GetGlobalFindCardsQuery(RenvenorContext context, string filter, int numberOfCards, string listFilterType, string paginationIndex, string infoFilter)
        {
            Context = context;
            this.filter = filter;
            this.numberOfCards = numberOfCards;
            this.listFilterType = listFilterType;
            this.paginationIndex = paginationIndex;
            this.infoFilter = infoFilter;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IEnumerable<GlobalFindCardInfo>> Execute()
        {
            // The response must be a GlobalFindCardsDTO because it is cast directly. A null Items
            // array gives an empty list rather than null.
            return ServiceProvider.Instance.Resolve<ICardService>()
                .GetGlobalFindCards(Context.Operator.SdKey, filter, numberOfCards, listFilterType, paginationIndex, infoFilter)
                .ErrorsAsExceptions()
                .Select(response => (((GlobalFindCardsDTO)response).Items ?? new GlobalFindCardDTO[0]).Select(card => new GlobalFindCardInfo(card)).ToList());
        }
    }
}
