/*
 * Removes one schedule by sending a DELETE to "Schedules" with the integer id following it in the
 * path. The outcome is read as a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteScheduleCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;

        public DeleteScheduleCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // Any integer is accepted; a zero or negative id is sent unchanged and left for the
            // server to reject.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Schedules").Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
