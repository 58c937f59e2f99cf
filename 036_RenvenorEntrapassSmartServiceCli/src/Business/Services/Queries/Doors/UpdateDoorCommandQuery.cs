/*
 * Saves an edited door: the door's Id selects the Doors path, the session key is added as sdkey,
 * and the whole DoorDto goes as the XML body of PutXml, returning a ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
    public class UpdateDoorCommandQuery : ICommandQuery<ServiceCommandResult>
    {
        private readonly ISystemBase system;
        private readonly DoorDto door;

        public UpdateDoorCommandQuery(ISystemBase system, DoorDto door)
        {
            this.system = system;
            this.door = door;
        }

        public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // door must be non-null because its Id is read while the path is built.
            return QueryBuilder.Create(this.system.Uri).Endpoint("Doors").Id(this.door.Id)
                .UrlParameter("sdkey", sessionKey).PutXml(this.door).ToQuery()
                .SendAsync<ServiceCommandResult>(cancellationToken);
        }
    }
}
