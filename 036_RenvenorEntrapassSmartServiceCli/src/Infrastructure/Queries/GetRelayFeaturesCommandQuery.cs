/*
 * Reads what one relay supports with a GET on the RelaysFeatures endpoint, followed by the relay's
 * int id and the session key, and types the reply as RelayFeaturesDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    ////<summary>presenting a class that contain all the query data for the GetRelayFeatures Command</summary>
    public class GetRelayFeaturesCommandQuery : ICommandQuery<RelayFeaturesDto>
    {
        private readonly int id;

        public GetRelayFeaturesCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<RelayFeaturesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Unlike the controller, owner and site relay listings, the id follows a single
            // endpoint name, and no second Endpoint call comes after it.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("RelaysFeatures")
                .Id(this.id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<RelayFeaturesDto>(cancellationToken);
            
        }

    }
}
