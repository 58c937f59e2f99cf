/*
 * Removes one simple trigger by sending a DELETE to "SimpleTriggers" with the integer id in the
 * path. The reply is read as a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteSimpleTriggerCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;

        public DeleteSimpleTriggerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // Runs synchronously up to SendAsync, so a null system throws to the caller instead of
            // faulting the task.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SimpleTriggers").Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
