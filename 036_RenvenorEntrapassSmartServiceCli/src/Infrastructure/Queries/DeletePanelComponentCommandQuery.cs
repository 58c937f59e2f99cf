/*
 * Deletes one panel component by its integer id. The command builds a DELETE request for the
 * PanelComponents endpoint with the id and the session key, and reads the reply as a
 * ServiceCommandResultDto, in the same way DeletePanelCommandQuery does for panels.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    ///     Delete an existing PanelComponents
    /// </summary>
    public class DeletePanelComponentCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// Holds the integer id of the panel component, which the builder receives through its Id
        /// step.
        /// </summary>
        private readonly int id;

        public DeletePanelComponentCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The request has no body, and the id is the only value that picks which component is
            // deleted.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("PanelComponents")
                .Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
