/*
 * Fetches global interlock data with a GET on the GetGlobalInterlock endpoint that carries only
 * the session key; the reply type GlobalInterlocksDto comes from the imported Dtos namespace, not
 * from this one.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using Renvenor.Entrapass.SmartService.Client.Dtos;

	using static QueryBuilderExtensions;

    public class GetGlobalInterlockCommandQuery : ICommandQuery<GlobalInterlocksDto>
    {
        public GetGlobalInterlockCommandQuery()
        {
        }

		public Task<GlobalInterlocksDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("GetGlobalInterlock").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<GlobalInterlocksDto>(cancellationToken);
		}
	}
}
