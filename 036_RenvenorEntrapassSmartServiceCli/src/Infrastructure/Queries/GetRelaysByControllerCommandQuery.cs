/*
 * Lists the relays under one controller. ExecuteAsync chains the Controllers endpoint, the
 * controller id and the Relays endpoint, adds the session key and sends a GET, returning the short
 * relay entries as ArrayOfLightComponentOfRelayDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    ////<summary>presenting a class that contain all the query data for the GetRelays By Controller Command</summary>
    public class GetRelaysByControllerCommandQuery : ICommandQuery<ArrayOfLightComponentOfRelayDto>
    {
        private readonly int controllerID;

        public GetRelaysByControllerCommandQuery(int controllerID)
        {
            this.controllerID = controllerID;
        }

        public Task<ArrayOfLightComponentOfRelayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The id is added between the two Endpoint calls, so it follows Controllers rather
            // than Relays; keep this order when editing the chain.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Controllers")
                .Id(this.controllerID)
                .Endpoint("Relays")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfRelayDto>(cancellationToken);
        }

    }

}
