/*
 * Lists the sites under one gateway: the chain names Gateways, the gateway id, then Sites, and
 * sends a Get with the session key, yielding ArrayOfLightComponentOfSiteDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSitesByGatewayCommandQuery : ICommandQuery<ArrayOfLightComponentOfSiteDto>
    {
        /// <summary>
        /// A gateway id, not a site id.
        /// </summary>
        private readonly int id;

        public GetSitesByGatewayCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfSiteDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Gateways")
                .Id(id)
                .Endpoint("Sites")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfSiteDto>(cancellationToken);
        }
    }
}
