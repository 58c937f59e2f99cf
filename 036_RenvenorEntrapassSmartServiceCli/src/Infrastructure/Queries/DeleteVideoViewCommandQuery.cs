/*
 * Sends a DELETE request to the VideoViews endpoint for one integer id and returns the service's
 * ServiceCommandResultDto.
 */
using System;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteVideoViewCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;

        public DeleteVideoViewCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// The builder order matches the add command (endpoint, id, session key), but this request
        /// uses Delete and sends no body; the token reaches only SendAsync.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, System.Threading.CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("VideoViews")
                .Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
