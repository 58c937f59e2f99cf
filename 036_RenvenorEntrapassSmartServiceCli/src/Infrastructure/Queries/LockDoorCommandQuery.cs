// ReSharper disable once CheckNamespace

using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Locks one door by sending a PUT to the LockDoor endpoint with the session key and the door
    /// id as a URL parameter, then reads the reply as ServiceCommandResultDto.
    /// </summary>
    public class LockDoorCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public LockDoorCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Put takes no body, so the id in the query string is the only door reference sent; it
            // is not checked here.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("LockDoor")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
