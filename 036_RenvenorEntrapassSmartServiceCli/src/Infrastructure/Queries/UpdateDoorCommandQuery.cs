// ReSharper disable once CheckNamespace

using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Replaces a door's data by sending a DoorDto body with PUT to Doors followed by the door id,
    /// and reads the reply as ServiceCommandResultDto.
    /// </summary>
    public class UpdateDoorCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        /// <summary>
        /// The DoorDto reference is kept, not copied, so changes made to it before ExecuteAsync
        /// runs are sent.
        /// </summary>
        private readonly DoorDto door;

        public UpdateDoorCommandQuery(string id, DoorDto door)
        {
            this.id = id;
            this.door = door;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Unlike the lock and unlock commands, the id is a path segment after Doors, not a URL
            // parameter.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Doors")
                .Id(id)
                .SessionKey(sessionKey)
                .PutXml(door)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
