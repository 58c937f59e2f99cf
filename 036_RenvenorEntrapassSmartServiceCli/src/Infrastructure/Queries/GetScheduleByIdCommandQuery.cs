/*
 * Fetches one schedule by integer id. The method issues a GET on Schedules with .Id(id) and the
 * session key, and returns SendAsync's task typed as ScheduleDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetScheduleByIdCommandQuery : ICommandQuery<ScheduleDto>
    {
        private readonly int id;

        public GetScheduleByIdCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ScheduleDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The task is returned without awaiting it. Cancellation applies only to the send
            // step, because building the query is synchronous.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Schedules").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ScheduleDto>(cancellationToken);
        }
    }
}
