/*
 * Lists the schedules belonging to one owner. The call chain is Endpoint("Owners"), then Id(id),
 * then Endpoint("Schedules"). The id is therefore the owner's id, not a schedule id. The result is
 * typed as ArrayOfLightComponentOfScheduleDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSchedulesByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfScheduleDto>
    {
        private readonly int id;

        public GetSchedulesByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ArrayOfLightComponentOfScheduleDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The order of the Endpoint and Id calls sets the route. Moving Id() after Schedules
            // would attach the number to the wrong segment.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Owners").Id(id)
                .Endpoint("Schedules")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfScheduleDto>(cancellationToken);
        }
    }
}
