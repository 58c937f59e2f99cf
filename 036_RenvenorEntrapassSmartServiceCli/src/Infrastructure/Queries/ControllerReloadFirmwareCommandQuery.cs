/*
 * Sends the ControllerReloadFirmware command for one controller. It issues a PUT carrying the id
 * as the "id" URL parameter and reads the result into a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ControllerReloadFirmwareCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Kept as a string, with no null or format check in this class.
        /// </summary>
        private readonly string id;

        public ControllerReloadFirmwareCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // Cancellation is only handed on to SendAsync; building the query itself ignores the
            // token.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ControllerReloadFirmware")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
