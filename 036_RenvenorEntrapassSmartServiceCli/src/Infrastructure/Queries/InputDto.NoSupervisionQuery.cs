/*
 * Sends one PUT to the InputNoSupervision endpoint for a single input id, with the session key,
 * and yields whatever ServiceCommandResultDto SendAsync produces from the reply.
 */
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class InputNoSupervisionCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        public InputNoSupervisionCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Each call starts a fresh chain from system.Uri and only reads the readonly id, so
            // one instance can be executed again, or against another system or session key, with
            // the same id.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("InputNoSupervision")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
