/*
 * Lists the relays under one owner by chaining the Owners endpoint, the owner's int id and the
 * Relays endpoint in that order, then attaching the session key and sending a GET. The reply uses
 * the same ArrayOfLightComponentOfRelayDto as the controller, site and unscoped relay listings, so
 * callers can handle all four results alike.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    ////<summary>presenting a class that contain all the query data for the GetRelays By Owner Command</summary>
    public class GetRelaysByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfRelayDto>
    {
        private readonly int id;

        public GetRelaysByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfRelayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners")
                .Id(id)
                .Endpoint("Relays")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfRelayDto>(cancellationToken);
        }

    }

}
