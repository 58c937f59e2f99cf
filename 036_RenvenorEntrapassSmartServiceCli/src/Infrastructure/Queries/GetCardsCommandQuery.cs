/*
 * Searches the card list. Seven strings captured at construction are each sent as a URL parameter
 * of the same name in a GET to the Cards endpoint, alongside the session key, and the reply is
 * read as an ArrayOfSmartLinkDataRowDto. Unlike the per-card queries that use the same endpoint,
 * no Id is added to the chain.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly string filter;
        private readonly string contains;
        private readonly string numberOfCards;
        private readonly string listIndex;
        private readonly string listStartValue;
        private readonly string extendedFields;
        private readonly string listFieldFilter;

        /// <summary>
        /// All seven parameters are strings in one long positional list, so callers must keep this
        /// exact order. Swapping numberOfCards and listIndex, for example, compiles without
        /// warning. The values are stored untouched.
        /// </summary>
        public GetCardsCommandQuery(string filter, string contains, string numberOfCards, string listIndex, string listStartValue, string extendedFields, string listFieldFilter)
        {
            this.filter = filter;
            this.contains = contains;
            this.numberOfCards = numberOfCards;
            this.listIndex = listIndex;
            this.listStartValue = listStartValue;
            this.extendedFields = extendedFields;
            this.listFieldFilter = listFieldFilter;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The URL parameters are added in the same order as the constructor's arguments.
            return QueryBuilder.Create(system.Uri).Endpoint("Cards")
                                    .SessionKey(sessionKey)

                                    .UrlParameter("filter", this.filter)
                                    .UrlParameter("contains", this.contains)
                                    .UrlParameter("numberOfCards", this.numberOfCards)
                                    .UrlParameter("listIndex", this.listIndex)
                                    .UrlParameter("listStartValue", this.listStartValue)
                                    .UrlParameter("extendedFields", this.extendedFields)
                                    .UrlParameter("listFieldFilter", this.listFieldFilter)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
