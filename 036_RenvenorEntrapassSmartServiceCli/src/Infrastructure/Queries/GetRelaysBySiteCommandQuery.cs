/*
 * Lists the relays under one site by chaining the Sites endpoint, the site id and the Relays
 * endpoint, then sending a GET with the session key. Only the first endpoint name separates it
 * from the owner and controller listings, and the reply is again an
 * ArrayOfLightComponentOfRelayDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    ////<summary>presenting a class that contain all the query data for the GetRelays By Site Command</summary>
    public class GetRelaysBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfRelayDto>
    {
        private readonly int id;

        public GetRelaysBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfRelayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Sites")
                .Id(this.id)
                .Endpoint("Relays")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfRelayDto>(cancellationToken);
        }

    }

}
