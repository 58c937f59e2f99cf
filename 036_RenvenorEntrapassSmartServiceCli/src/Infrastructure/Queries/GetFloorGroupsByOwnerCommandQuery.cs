/*
 * Lists the floor groups of one owner with a GET chained as Endpoint("Owners"), Id(id), then
 * Endpoint("FloorGroups"), and reads the reply as ArrayOfLightComponentOfFloorGroupDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetFloorGroupsByOwnerCommandQuery : ICommandQuery<ArrayOfLightComponentOfFloorGroupDto>
    {
        private readonly int id;

        public GetFloorGroupsByOwnerCommandQuery(int id)
        {
            this.id = id;
        }

		public Task<ArrayOfLightComponentOfFloorGroupDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The id is chained between the two Endpoint calls, so an owner id of 12 comes after
			// Owners and before FloorGroups.
			return QueryBuilder.Create(system.Uri).Endpoint("Owners").Id(id).Endpoint("FloorGroups").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<ArrayOfLightComponentOfFloorGroupDto>(cancellationToken);
		}
	}
}
