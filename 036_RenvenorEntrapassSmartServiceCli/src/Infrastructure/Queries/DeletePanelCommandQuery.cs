/*
 * Deletes one panel by its integer id. The command builds a DELETE request for the Panels endpoint
 * with the id and the session key, sends no body, and reads the reply as a
 * ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    ///     Delete an existing Panel
    /// </summary>
    public class DeletePanelCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Holds the integer id of the panel that ExecuteAsync passes to the builder's Id step.
        /// </summary>
        private readonly int id;

        public DeletePanelCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // Delete() takes the place of the Post or Get step that the other commands use, and no
            // body object is passed to it.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Panels")
                .Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
