/*
 * Sends the deactivate counterpart of ActivateRelayCommandQuery. It takes the same string id and
 * sends it as the id URL parameter of a PUT that carries the session key, but aims at the
 * DeactivateRelay endpoint and types the reply as ServiceCommandResultDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeactivateRelayCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public DeactivateRelayCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("DeactivateRelay")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
