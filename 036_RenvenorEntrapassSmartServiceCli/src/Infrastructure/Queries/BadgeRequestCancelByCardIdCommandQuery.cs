/*
 * Cancels a pending badge request for the card with the given id: a PUT with no body to
 * BadgeRequestCancelByCardId, passing the id as a URL parameter along with the session key, and
 * yielding a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class BadgeRequestCancelByCardIdCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public BadgeRequestCancelByCardIdCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("BadgeRequestCancelByCardId")
                .SessionKey(sessionKey)
                .UrlParameter("id", this.id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
