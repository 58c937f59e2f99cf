/*
 * Reads number information for one card. It sends a GET to the CardNumberInfos endpoint, narrowed
 * by the integer id given at construction and carrying the session key, and reads the reply as a
 * CardNumberInfoDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardNumberInfoByIdCommandQuery : ICommandQuery<CardNumberInfoDto>
    {
        private readonly int id;

        public GetCardNumberInfoByIdCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// No URL parameters are added beyond the session key.
        /// </summary>
        public Task<CardNumberInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardNumberInfos")
                                    .Id(id)
                                    .SessionKey(sessionKey)

                                    .Get().ToQuery().SendAsync<CardNumberInfoDto>(cancellationToken);
        }
    }
}
