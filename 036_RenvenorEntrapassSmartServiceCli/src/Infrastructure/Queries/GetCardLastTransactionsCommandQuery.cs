/*
 * Gets a card's last transactions. ExecuteAsync chains the Cards endpoint, the card's integer id
 * and a LastTransactions endpoint, then adds the session key and the categories, count and
 * physicalAddress strings as URL parameters, and sends a GET whose reply is read as an
 * ArrayOfSmartLinkDataRowDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardLastTransactionsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly int id;
        private readonly string categories;
        private readonly string count;
        private readonly string physicalAddress;

        /// <summary>
        /// The three string arguments share one type, so swapping categories and count still
        /// compiles. GetCardRelatedInfoByIdCommandQuery takes the same pair in the reverse order.
        /// </summary>
        public GetCardLastTransactionsCommandQuery(int id, string categories, string count, string physicalAddress)
        {
            this.id = id;
            this.categories = categories;
            this.count = count;
            this.physicalAddress = physicalAddress;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("Cards")
                                    .Id(id).Endpoint("LastTransactions")
                                    .SessionKey(sessionKey)

                                    .UrlParameter("categories", this.categories)
                                    .UrlParameter("count", this.count)
                                    .UrlParameter("physicalAddress", this.physicalAddress)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
