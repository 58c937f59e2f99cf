/*
 * Requests card information for the ids in cardIds. That string, captured at construction, is sent
 * as the cardIds URL parameter of a GET to CardInfoCSV together with the session key, and the
 * reply is read as an ArrayOfSmartLinkDataRowDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardInfoCSVCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// Kept as one string and forwarded unchanged, with no parsing here.
        /// </summary>
        private readonly string cardIds;

        public GetCardInfoCSVCommandQuery(string cardIds)
        {
            this.cardIds = cardIds;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardInfoCSV")
                                    .SessionKey(sessionKey)

                                    .UrlParameter("cardIds", this.cardIds)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
