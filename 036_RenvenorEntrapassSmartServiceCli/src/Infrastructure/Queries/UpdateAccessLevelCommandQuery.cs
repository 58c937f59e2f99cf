/*
 * Sends an AccessLevelDto by PUT to the same AccessLevels and id path that
 * AddAccessLevelCommandQuery posts to, and reads back a ServiceCommandResultDto rather than an
 * IntResult.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class UpdateAccessLevelCommandQuery : ICommandQuery<ServiceCommandResultDto>
	{
		private readonly string id;
		/// <summary>
		/// A null DTO makes PutXml send the PUT with no content type or body.
		/// </summary>
		private readonly AccessLevelDto accessLevel;

		public UpdateAccessLevelCommandQuery( string id, AccessLevelDto accessLevel )
		{
			this.id = id;
			this.accessLevel = accessLevel;
		}

		public Task<ServiceCommandResultDto> ExecuteAsync( ISystemBase system, string sessionKey, CancellationToken cancellationToken )
		{
			return QueryBuilder.Create( system.Uri )
				 .Endpoint( "AccessLevels" )
				 .Id( this.id )
				 .SessionKey( sessionKey )
				 .PutXml( this.accessLevel )
				 .ToQuery()
				 .SendAsync<ServiceCommandResultDto>( cancellationToken );
		}
	}
}
