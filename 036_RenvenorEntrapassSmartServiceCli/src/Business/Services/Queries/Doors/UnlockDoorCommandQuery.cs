/*
 * Unlocks a door using the same request shape as the lock query, differing only in the UnlockDoor
 * endpoint: sdkey and id URL parameters, a Put, and a ServiceCommandResult back.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
    public class UnlockDoorCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly int doorId;

        public UnlockDoorCommandQuery(ISystemBase system, int doorId)
        {
            this.system = system;
            this.doorId = doorId;
        }

        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.system.Uri)
                   .Endpoint("UnlockDoor")
                   .UrlParameter("sdkey", sessionKey)
                   .UrlParameter("id", doorId)
                   .Put()
                   .ToQuery()
                   .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
