/*
 * Reads one card. ExecuteAsync targets the Cards endpoint, narrowed by the integer id, adds the
 * session key and the shortReturn and includeLastAccess strings as URL parameters, and sends a GET
 * whose reply becomes a CardDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardByIdCommandQuery : ICommandQuery<CardDto>
    {
        /// <summary>
        /// Unlike the two string options, the id is given to Id() rather than to UrlParameter.
        /// </summary>
        private readonly int id;
        private readonly string shortReturn;
        private readonly string includeLastAccess;

        public GetCardByIdCommandQuery(int id, string shortReturn, string includeLastAccess)
        {
            this.id = id;
            this.shortReturn = shortReturn;
            this.includeLastAccess = includeLastAccess;
        }

        /// <summary>
        /// Both option strings are forwarded exactly as given; nothing here checks or converts
        /// them.
        /// </summary>
        public Task<CardDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("Cards")
                                    .Id(id)
                                    .SessionKey(sessionKey)

                                    .UrlParameter("shortReturn", this.shortReturn)
                                    .UrlParameter("includeLastAccess", this.includeLastAccess)

                                    .Get().ToQuery().SendAsync<CardDto>(cancellationToken);
        }
    }
}
