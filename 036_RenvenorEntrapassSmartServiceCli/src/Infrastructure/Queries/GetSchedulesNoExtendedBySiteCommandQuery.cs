/*
 * Lists a site's schedules like GetSchedulesBySiteCommandQuery, but the last endpoint is
 * SchedulesNoExtended; the reply is read into the same ArrayOfLightComponentOfScheduleDto type.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSchedulesNoExtendedBySiteCommandQuery : ICommandQuery<ArrayOfLightComponentOfScheduleDto>
    {
        /// <summary>
        /// The site id, fixed at construction and passed to Id between the Sites and
        /// SchedulesNoExtended endpoints.
        /// </summary>
        private readonly int id;

        public GetSchedulesNoExtendedBySiteCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfScheduleDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Sites")
                .Id(id)
                .Endpoint("SchedulesNoExtended")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfScheduleDto>(cancellationToken);
        }
    }
}
