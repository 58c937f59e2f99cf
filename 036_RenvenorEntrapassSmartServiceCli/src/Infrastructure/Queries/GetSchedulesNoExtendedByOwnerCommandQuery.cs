/*
 * Lists an owner's schedules through the SchedulesNoExtended endpoint. Apart from that endpoint
 * name, it matches GetSchedulesByOwnerCommandQuery: same Owners, id, endpoint chain, session key
 * and ArrayOfLightComponentOfScheduleDto result.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSchedulesNoExtendedByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfScheduleDto>
    {
        private readonly int id;

        public GetSchedulesNoExtendedByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfScheduleDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The owner id is placed between Owners and the second endpoint. Reordering these
            // calls would change the route that the builder assembles.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners").Id(id)
                .Endpoint("SchedulesNoExtended")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfScheduleDto>(cancellationToken);
        }
    }
}
