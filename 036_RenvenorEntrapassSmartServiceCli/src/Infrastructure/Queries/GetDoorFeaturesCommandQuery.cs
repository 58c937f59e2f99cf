/*
 * Reads the features of one door from the DoorsFeatures endpoint, using the id given at
 * construction, and returns them as a DoorFeaturesDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorFeaturesCommandQuery : ICommandQuery<DoorFeaturesDto>
    {
        private readonly int id;

        public GetDoorFeaturesCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<DoorFeaturesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // This shares its endpoint with GetDoorsFeaturesCommandQuery. The two differ only in
            // this Id call and in the expected type, which is a DoorFeaturesDto here and a
            // DoorsFeaturesDto there.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("DoorsFeatures")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<DoorFeaturesDto>(cancellationToken);
        }
    }
}
