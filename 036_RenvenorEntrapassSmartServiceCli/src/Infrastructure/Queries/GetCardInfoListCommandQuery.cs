/*
 * Fetches the list for one card info entry. The cardInfoID string is sent as a URL parameter of a
 * GET to CardInfoList along with the session key, and the answer becomes a CardInfoListDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardInfoListCommandQuery : ICommandQuery<CardInfoListDto>
    {
        /// <summary>
        /// Held as a string rather than an int, so no numeric check happens before it is sent.
        /// </summary>
        private readonly string cardInfoID;

        public GetCardInfoListCommandQuery(string cardInfoID)
        {
            this.cardInfoID = cardInfoID;
        }

        public Task<CardInfoListDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardInfoList")
                                    .SessionKey(sessionKey)

                                    .UrlParameter("cardInfoID", this.cardInfoID)

                                    .Get().ToQuery().SendAsync<CardInfoListDto>(cancellationToken);
        }
    }
}
