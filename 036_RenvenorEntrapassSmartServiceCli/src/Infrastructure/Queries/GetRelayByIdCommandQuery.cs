/*
 * Reads one relay. The int id given to the constructor follows the Relays endpoint, and
 * ExecuteAsync sends a GET with the session key and returns the reply as RelayDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    ////<summary>presenting a class that contain all the query data for the GetRelayById Command</summary>
    public class GetRelayByIdCommandQuery : ICommandQuery<RelayDto>
    {
        private readonly int id;

        public GetRelayByIdCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<RelayDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Uses the same endpoint and Id step as DeleteRelayCommandQuery; only the verb and the
            // result type differ.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Relays")
                .Id(this.id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<RelayDto>(cancellationToken);
            
        }

    }
}
