/*
 * Unlocks a door for a limited time: the TimeSpan is turned into whole seconds and sent as the
 * delay URL parameter, alongside sdkey and id, in a Put to TemporarilyUnlockDoor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
    public class UnlockDoorTemporaryCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly int doorId;
        private readonly TimeSpan duration;

        public UnlockDoorTemporaryCommandQuery(ISystemBase system, int doorId, TimeSpan duration)
        {
            this.system = system;
            this.doorId = doorId;
            this.duration = duration;
        }

        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // The cast truncates toward zero: 90.7 seconds sends 90, 500 milliseconds sends 0, and
            // a negative duration sends a negative number, with no range check.
            var delay = (int)this.duration.TotalSeconds;

            return QueryBuilder.Create(this.system.Uri)
                .Endpoint("TemporarilyUnlockDoor")
                .UrlParameter("sdkey", sessionKey)
                .UrlParameter("id", doorId)
                .UrlParameter("delay", delay)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
