/*
 * Requests DoorsFeatures with no id and returns a DoorsFeaturesDto, whose Items hold one
 * DoorFeaturesDto per DoorFeatures element. The query holds no state.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetDoorsFeaturesCommandQuery : ICommandQuery<DoorsFeaturesDto>
    {
        public Task<DoorsFeaturesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The single-door variant, GetDoorFeaturesCommandQuery, adds an Id call to this same
            // chain.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("DoorsFeatures")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<DoorsFeaturesDto>(cancellationToken);
        }
    }
}
