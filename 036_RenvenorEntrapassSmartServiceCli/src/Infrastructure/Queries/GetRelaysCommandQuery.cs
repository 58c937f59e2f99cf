/*
 * Requests the relay list with no scoping id, as a GET on the Relays endpoint that carries only
 * the session key, and returns ArrayOfLightComponentOfRelayDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    ////<summary>presenting a class that contain all the query data for the GetRelays Command</summary>
    public class GetRelaysCommandQuery : ICommandQuery<ArrayOfLightComponentOfRelayDto>
    {
        /// <summary>
        /// Nothing is stored and ExecuteAsync reads no instance state, so one instance can be
        /// reused for any number of calls.
        /// </summary>
        public GetRelaysCommandQuery()
        { }

        public Task<ArrayOfLightComponentOfRelayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Relays")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfRelayDto>(cancellationToken);
        }

    }
}
