/*
 * Sends one request asking the service to activate the output with the given id under the caller's
 * session key, and returns the task whose result is the ServiceCommandResultDto reply.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ActivateOutputCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public ActivateOutputCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The id travels as the "id" URL parameter rather than through Id(), and Put() is
            // called with no body argument; the id string is not checked first.
            return
                QueryBuilder.Create(system.Uri)
                            .Endpoint("ActivateOutput")
                            .SessionKey(sessionKey)
                            .UrlParameter("id", id)
                            .Put()
                            .ToQuery()
                            .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
