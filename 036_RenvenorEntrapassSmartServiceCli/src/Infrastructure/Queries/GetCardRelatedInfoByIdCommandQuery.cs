/*
 * Loads related information for one card. It sends a GET to CardRelatedInfos, narrowed by the
 * integer id and carrying the session key plus the count, categories and physicalAddress strings
 * as URL parameters, and reads the reply as a CardRelatedInfoDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardRelatedInfoByIdCommandQuery : ICommandQuery<CardRelatedInfoDto>
    {
        private readonly int id;
        private readonly string count;
        private readonly string categories;
        private readonly string physicalAddress;

        /// <summary>
        /// Here count comes before categories, the reverse of GetCardLastTransactionsCommandQuery.
        /// Both are strings, so a positional mix-up still compiles.
        /// </summary>
        public GetCardRelatedInfoByIdCommandQuery(int id, string count, string categories, string physicalAddress)
        {
            this.id = id;
            this.count = count;
            this.categories = categories;
            this.physicalAddress = physicalAddress;
        }

        /// <summary>
        /// The three strings are sent exactly as received.
        /// </summary>
        public Task<CardRelatedInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardRelatedInfos")
                                    .Id(id)
                                    .SessionKey(sessionKey)

                                    .UrlParameter("count", this.count)
                                    .UrlParameter("categories", this.categories)
                                    .UrlParameter("physicalAddress", this.physicalAddress)

                                    .Get().ToQuery().SendAsync<CardRelatedInfoDto>(cancellationToken);
        }
    }
}
