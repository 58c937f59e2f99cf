/*
 * Reads the data roots with a GET on DataRoots that carries only the session key, and reads the
 * reply as ArrayOfLightComponentOfDataRootDto; the class keeps no state.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetDataRootsCommandQuery : ICommandQuery<ArrayOfLightComponentOfDataRootDto>
    {
        public GetDataRootsCommandQuery()
        {
        }

		public Task<ArrayOfLightComponentOfDataRootDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("DataRoots").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<ArrayOfLightComponentOfDataRootDto>(cancellationToken);
		}
	}
}
