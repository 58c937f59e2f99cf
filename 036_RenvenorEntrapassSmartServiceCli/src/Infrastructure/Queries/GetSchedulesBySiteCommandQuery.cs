/*
 * Lists the schedules of one site through Sites, the site id and Schedules in the builder chain,
 * sent as a Get with the session key and read as ArrayOfLightComponentOfScheduleDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSchedulesBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfScheduleDto>
    {
        private readonly int id;

        public GetSchedulesBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfScheduleDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // GetSchedulesNoExtendedBySiteCommandQuery differs only in naming SchedulesNoExtended
            // as the last endpoint, and it returns the same array type.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Sites")
                .Id(id)
                .Endpoint("Schedules")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfScheduleDto>(cancellationToken);
        }
    }
}
