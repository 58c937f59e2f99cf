/*
 * Loads the double-click definitions for graphics with a GET on GraphicDblClickDefinitions that
 * carries only the session key, and returns the reply as GraphicDblClickDefinitionsDto from the
 * Dtos namespace.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using Renvenor.Entrapass.SmartService.Client.Dtos;

	using static QueryBuilderExtensions;

    public class GetGraphicDblClickDefinitionsCommandQuery : ICommandQuery<GraphicDblClickDefinitionsDto>
    {
        public GetGraphicDblClickDefinitionsCommandQuery()
        {
        }

		public Task<GraphicDblClickDefinitionsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The query holds no state, so one instance can serve repeated calls.
			return QueryBuilder.Create(system.Uri).Endpoint("GraphicDblClickDefinitions").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<GraphicDblClickDefinitionsDto>(cancellationToken);
		}
	}
}
