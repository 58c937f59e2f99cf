/*
 * Requests the badge of one card from the CardBadges endpoint by id, adds a badging URL parameter,
 * and returns a CardBadgeDto. Both values are fixed at construction.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardBadgeCommandQuery : ICommandQuery<CardBadgeDto>
    {
        private readonly int id;
        /// <summary>
        /// The badging value is kept and sent as text; its content is not checked or converted
        /// here.
        /// </summary>
        private readonly string badging;

        public GetCardBadgeCommandQuery(int id, string badging)
        {
            this.id = id;
            this.badging = badging;
        }

        public Task<CardBadgeDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("CardBadges")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("badging", badging)
                .Get()
                .ToQuery()
                .SendAsync<CardBadgeDto>(cancellationToken);
        }
    }
}
