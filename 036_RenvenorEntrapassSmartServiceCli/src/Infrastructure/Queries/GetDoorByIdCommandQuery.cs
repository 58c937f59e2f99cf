/*
 * Fetches a single door as a DoorDto by calling the Doors endpoint with the id given at
 * construction, the system's Uri and the caller's session key.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorByIdCommandQuery : ICommandQuery<DoorDto>
    {
        private readonly int id;

        public GetDoorByIdCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<DoorDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // This is a GET request, and SendAsync is asked for a DoorDto instead of an array
            // type.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Doors")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<DoorDto>(cancellationToken);
        }
    }
}
