/*
 * Lists floor groups without an owner id, using a GET on FloorGroups with only the session key;
 * the result has the same DTO type as the by-owner query.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetFloorGroupsCommandQuery : ICommandQuery<ArrayOfLightComponentOfFloorGroupDto>
    {
        public GetFloorGroupsCommandQuery()
        {
        }

		public Task<ArrayOfLightComponentOfFloorGroupDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// Unlike GetFloorGroupsByOwnerCommandQuery, no Id step is chained here.
			return QueryBuilder.Create(system.Uri).Endpoint("FloorGroups").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<ArrayOfLightComponentOfFloorGroupDto>(cancellationToken);
		}
	}
}
