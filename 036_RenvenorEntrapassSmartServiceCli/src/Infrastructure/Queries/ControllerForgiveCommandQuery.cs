/*
 * Sends the ControllerForgive command for one controller. The id given at construction goes out as
 * the "id" URL parameter on a PUT, and the reply is read as a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ControllerForgiveCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Held as a string; nothing here checks it for null or format.
        /// </summary>
        private readonly string id;

        public ControllerForgiveCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The builder chain runs before any task exists, so system.Uri is read at call time
            // and a null system throws immediately rather than faulting the returned task.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllerForgive")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
