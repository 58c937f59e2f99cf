/*
 * Builds the card grid rows from the load-cards query. The query result is joined with the
 * context's card filter and card type lists, and each row gets display names for its filter and
 * type. The caller receives the finished array as async data.
 */
using System.Linq;
using System.Reactive.Linq;
using Indeed;
using Indeed.ViewModels;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    internal class LoadFilteredCardRowInfosCommand : IAsyncModelCommand<ViewModelBase, CardDataRowInfo[]>
    {
        private readonly LoadCardsQuery loadCardsQuery;

        public LoadFilteredCardRowInfosCommand(LoadCardsQuery loadCardsQuery)
        {
            this.loadCardsQuery = loadCardsQuery;
        }

        public IAsyncData<CardDataRowInfo[]> Apply(ViewModelBase currentViewModel)
        {
            // Error handling is attached before the type filter, so a failed query is reported
            // against the current view model before any non-DTO value is dropped by OfType.
            return loadCardsQuery
                .Execute()
                .AttachErrorHandling(currentViewModel, true)
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Cast<ArrayOfSmartLinkDataRowDTO>()
                .CombineLatest(
                    currentViewModel.RenvenorContext.GetCardFilters,
                    currentViewModel.RenvenorContext.GetCardTypes,
                    (cards, cardFilters, cardTypes) => new { cards, cardFilters, cardTypes })
                .SelectMany(values =>
                {
                    // This stays null when the cards value is null, and that null is passed on to
                    // the caller instead of an empty array.
                    CardDataRowInfo[] result = null;

                    if (values.cards != null)
                    {
                        result = values.cards
                                       .Items
                                       .Select(c => new CardDataRowInfo(c))
                                       .ToArray();

// ReSharper disable ForCanBeConvertedToForeach
                        result.ForEach(c =>
                                       {
                                           // SingleOrDefault throws if two filters share one id,
                                           // so filter ids must be unique. The same holds for type
                                           // IDs on the next lookup.
                                           var cardFilter =
                                                   values.cardFilters.SingleOrDefault(cf => cf.Id == c.FkCardFilter);
                                           var cardType =
                                                   values.cardTypes.SingleOrDefault(cf => cf.ID == c.FkCardType);

                                           // A row whose filter or type id has no match gets an
                                           // empty name instead of null. For example, FkCardType 7
                                           // with no type whose ID is 7 gives CardTypeName "".
                                           c.CardFilterName = cardFilter != null ? cardFilter.Description : string.Empty;
                                           c.CardTypeName = cardType != null ? cardType.Description : string.Empty;
                                       });

// ReSharper restore ForCanBeConvertedToForeach
                    }

                    return AsyncData.Return(result);
                }).AsAsyncData();
        }
    }
}
