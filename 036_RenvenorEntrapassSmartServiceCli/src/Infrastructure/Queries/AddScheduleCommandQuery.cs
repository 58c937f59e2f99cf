/*
 * Posts a ScheduleDto to the Schedules endpoint with the string id and session key, returning a
 * task for the IntResult reply. ExecuteAsync is not itself async, so an exception while building
 * the request is thrown at the call, not stored in the task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddScheduleCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly ScheduleDto schedule;

        public AddScheduleCommandQuery(string id, ScheduleDto schedule)
        {
            this.id = id;
            this.schedule = schedule;
        }
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Schedules")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(schedule)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
