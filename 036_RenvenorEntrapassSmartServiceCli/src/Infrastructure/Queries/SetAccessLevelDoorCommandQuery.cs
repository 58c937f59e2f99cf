/*
 * Writes a DoorAccessLevelDto for one id by a PUT of its XML to the AccessLevelDoors and id
 * segments, and reads the reply as a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class SetAccessLevelDoorCommandQuery : ICommandQuery<ServiceCommandResultDto>
	{
		private readonly string id;
		/// <summary>
		/// If this is null, PutXml sets only the PUT method and attaches no content type or body.
		/// </summary>
		private readonly DoorAccessLevelDto doorAccessLevel;

		public SetAccessLevelDoorCommandQuery( string id, DoorAccessLevelDto doorAccessLevel )
		{
			this.id = id;
			this.doorAccessLevel = doorAccessLevel;
		}

		public Task<ServiceCommandResultDto> ExecuteAsync( ISystemBase system, string sessionKey, CancellationToken cancellationToken )
		{
			return QueryBuilder.Create( system.Uri )
				 .Endpoint( "AccessLevelDoors" )
				 .Id( this.id )
				 .SessionKey( sessionKey )
				 .PutXml( this.doorAccessLevel )
				 .ToQuery()
				 .SendAsync<ServiceCommandResultDto>( cancellationToken );
		}
	}
}
