using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users
{
    public partial class LoadPaginatedCardsQuery
    {
        /// <summary>
        /// The query's pages of cards in turn (025's card list with the query's filter, fields and
        /// field filter): each page asks pageSize cards after the last one of the page before; a page
        /// that is not full is the last. A server error comes as the error.
        /// </summary>
        private IObservable<IEnumerable<CardDataRowInfo>> GetPaginatedCards(IObserver<IEnumerable<CardDataRowInfo>> pusher)
        {
            return Observable.Defer(() => ServiceProvider.Instance.Resolve<ICardService>()
                    .GetListOfCards(renvenorContext.Operator.SdKey, filter, textFilter ?? string.Empty, pageSize, string.Empty, lastId,
                        extendedFields ?? string.Empty, fieldFilter ?? string.Empty))
                .Select(response =>
                {
                    if (response is IErrorRestResponse)
                        throw new RestResponseException(response);
                    return ToCardDataRows((ArrayOfSmartLinkDataRowDTO)response);
                })
                .Do(SetLastId)
                .SelectMany(page => IsFullPage(page)
                    ? Observable.Return<IEnumerable<CardDataRowInfo>>(page).Concat(GetPaginatedCards(pusher))
                    : Observable.Return<IEnumerable<CardDataRowInfo>>(page));
        }
    }
}
