/*
 * Builds one PUT request to the DeactivateOutput endpoint under the caller's session, passes the
 * output id as a URL parameter, and returns the task for the ServiceCommandResultDto reply.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeactivateOutputCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public DeactivateOutputCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The chain matches the activate query except for the endpoint name, and the id string
            // is forwarded unchecked, so a null or empty id reaches the builder as is.
            return
                QueryBuilder.Create(system.Uri)
                            .Endpoint("DeactivateOutput")
                            .SessionKey(sessionKey)
                            .UrlParameter("id", id)
                            .Put()
                            .ToQuery()
                            .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
