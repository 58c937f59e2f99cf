/*
 * Creates an access level: it posts the XML of an AccessLevelDto to the AccessLevels and id path
 * segments, with the session key, and reads the reply as an IntResult.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class AddAccessLevelCommandQuery : ICommandQuery<IntResult>
	{
		/// <summary>
		/// Taken as text and passed unchanged to the string Id overload, unlike the int ids of the
		/// delete and get commands.
		/// </summary>
		private readonly string id;
		private readonly AccessLevelDto accessLevel;

		public AddAccessLevelCommandQuery( string id, AccessLevelDto accessLevel )
		{
			this.id = id;
			this.accessLevel = accessLevel;
		}

		public Task<IntResult> ExecuteAsync( ISystemBase system, string sessionKey, CancellationToken cancellationToken )
		{
			return QueryBuilder.Create( system.Uri )
				 .Endpoint( "AccessLevels" )
				 .Id( this.id )
				 .SessionKey( sessionKey )
				 .PostXml( this.accessLevel )
				 .ToQuery()
				 .SendAsync<IntResult>( cancellationToken );
		}
	}
}
