/*
 * Activates the badge of a card picked by its id: a PUT with no body to BadgeActivateByCardId,
 * with the id as a URL parameter and the session key, yielding a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class BadgeActivateByCardIdCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public BadgeActivateByCardIdCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("BadgeActivateByCardId")
                .SessionKey(sessionKey)
                .UrlParameter("id", this.id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
