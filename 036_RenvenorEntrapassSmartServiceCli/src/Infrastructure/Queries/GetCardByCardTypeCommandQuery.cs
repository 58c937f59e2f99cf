/*
 * Lists cards filtered by card type through a GET on the CardsByCardType endpoint, returning rows
 * as ArrayOfSmartLinkDataRowDto. Both URL parameters are fixed when the query is constructed.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardByCardTypeCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// cardTypeIDs is sent as a single string, so combining several ids is up to the caller.
        /// shortReturn is passed through as text, unchecked.
        /// </summary>
        private readonly string cardTypeIDs;
        private readonly string shortReturn;

        public GetCardByCardTypeCommandQuery(string cardTypeIDs, string shortReturn)
        {
            this.cardTypeIDs = cardTypeIDs;
            this.shortReturn = shortReturn;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("CardsByCardType")
                .SessionKey(sessionKey)
                .UrlParameter("cardTypeIDs", cardTypeIDs)
                .UrlParameter("shortReturn", shortReturn)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
