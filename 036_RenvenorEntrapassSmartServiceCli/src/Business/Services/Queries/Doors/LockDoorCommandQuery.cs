/*
 * Locks a door: ExecuteAsync sends a Put to the LockDoor endpoint with the session key (sdkey) and
 * the door id as URL parameters rather than in the path, and returns a ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
    public class LockDoorCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly int doorId;

        public LockDoorCommandQuery(ISystemBase system, int doorId)
        {
            this.system = system;
            this.doorId = doorId;
        }

        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.system.Uri)
                   .Endpoint("LockDoor")
                   .UrlParameter("sdkey", sessionKey)
                   .UrlParameter("id", doorId)
                   .Put()
                   .ToQuery()
                   .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
