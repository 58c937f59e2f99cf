/*
 * Sends a GET to the bare AccessLevels endpoint, with only the session key and no id segment, and
 * reads the reply as an ArrayOfLightComponentOfAccessLevelDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetAccessLevelsCommandQuery : ICommandQuery<ArrayOfLightComponentOfAccessLevelDto>
	{
		public Task<ArrayOfLightComponentOfAccessLevelDto> ExecuteAsync( ISystemBase system, string sessionKey, CancellationToken cancellationToken )
		{
			return QueryBuilder.Create( system.Uri )
				 .Endpoint( "AccessLevels" )
				 .SessionKey( sessionKey )
				 .Get()
				 .ToQuery()
				 .SendAsync<ArrayOfLightComponentOfAccessLevelDto>( cancellationToken );
		}
	}
}
