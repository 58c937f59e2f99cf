/*
 * Fetches the DoorAccessLevelDto for one id with a GET on the AccessLevelDoors endpoint, sending
 * the session key.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries {
    public class GetAccessLevelDoorCommandQuery : ICommandQuery<DoorAccessLevelDto> {
        /// <summary>
        /// Uses the same path that SetAccessLevelDoorCommandQuery writes this DTO back to, but
        /// takes the id here as an int rather than a string.
        /// </summary>
        private readonly int id;
        public GetAccessLevelDoorCommandQuery(int id) {
            this.id = id;
        }

        public Task<DoorAccessLevelDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("AccessLevelDoors")
                .Id(this.id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<DoorAccessLevelDto>(cancellationToken);
        }
    }
}
