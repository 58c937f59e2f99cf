/*
 * Sends the ControllerReload command for the controller whose id was passed in. It uses a PUT with
 * the id as the "id" URL parameter and reads the answer as a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ControllerReloadCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Kept as a string and not checked here.
        /// </summary>
        private readonly string id;

        public ControllerReloadCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The session key must already be valid; this method only attaches it and does not log
            // in or retry.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllerReload")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
