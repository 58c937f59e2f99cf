/*
 * Unlocks one door by sending a PUT with no body to the UnlockDoor endpoint, with the session key
 * and the door id as a URL parameter, and reads the reply as ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UnlockDoorCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public UnlockDoorCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The chain matches LockDoorCommandQuery except for the endpoint name.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("UnlockDoor")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
