/*
 * Deletes one holiday: a DELETE goes to "Holidays" followed by the integer id in the path. The
 * reply is read as an IntResult, not a ServiceCommandResultDto.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteHolidayCommandQuery : ICommandQuery<IntResult>
    {
        private readonly int id;

        public DeleteHolidayCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<IntResult> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // Id(id) must follow Endpoint("Holidays") so the id is attached to that endpoint's
            // path.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Holidays").Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
