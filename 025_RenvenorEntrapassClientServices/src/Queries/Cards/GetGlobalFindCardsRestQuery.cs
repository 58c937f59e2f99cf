/*
 * Runs a paged card search against GlobalFindCard and reads the reply as GlobalFindCardsDTO. The
 * constructor captures the filter text, page size, filter type, start value and info filter.
 * Execute turns these into query parameters, traces the builder, and passes the built request and
 * its URI to the base class's SelectResponse.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
    public class GetGlobalFindCardsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string filter;
        /// <summary>
        /// Sent as ListNumberToRead. It is the only input that is not a string, and int.ToString
        /// formats it.
        /// </summary>
        private readonly int numberOfCards;
        private readonly string listFilterType;
        /// <summary>
        /// Sent unchanged as ListStartValue, so the caller supplies the paging position in whatever
        /// text form the endpoint expects.
        /// </summary>
        private readonly string paginationIndex;
        private readonly string infoFilter;

        public GetGlobalFindCardsRestQuery(
            Guid sdKey,
            string filter,
            int numberOfCards,
            string listFilterType,
            string paginationIndex,
            string infoFilter
            )
        {
            this.sdKey = sdKey;
            this.filter = filter;
            this.numberOfCards = numberOfCards;
            this.listFilterType = listFilterType;
            this.paginationIndex = paginationIndex;
            this.infoFilter = infoFilter;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var queryBuilder = QueryBuilder.Create(endPoint)
                                           .Endpoint("GlobalFindCard")
                                           .SessionKey(sdKey)
                                           .Param("ListFilter", filter)
                                           .Param("ListNumberToRead", numberOfCards.ToString())
                                           .Param("ListFilterType", listFilterType)
                                           .Param("ListStartValue", paginationIndex)
                                           .Param("ListInfoFilter", infoFilter)
                                           .NoBuiltinCache()
                                           .CatchExceptions();
            // The trace is taken from the same builder whose ToQuery and Uri then feed
            // SelectResponse.
            Tracer.Write(queryBuilder);
            var request = queryBuilder.ToQuery();
            return SelectResponse(
                request,
                queryBuilder.Uri.ToString(),
                () => string.Empty,
                r =>
                {
                    return DeserializeWithoutNamespaces<GlobalFindCardsDTO, GlobalFindCardsDTO>(r.Stream);
                });
        }
    }
}
