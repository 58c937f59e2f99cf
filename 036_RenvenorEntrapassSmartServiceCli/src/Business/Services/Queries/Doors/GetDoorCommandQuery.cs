/*
 * Fetches one door's full configuration as a DoorDto through a GET on the Doors endpoint.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	public class GetDoorCommandQuery : ICommandQuery<DoorDto>
	{
		private readonly ISystemBase system;
		private readonly int doorId;

		public GetDoorCommandQuery(ISystemBase system, int doorId)
		{
			this.system = system;
			this.doorId = doorId;
		}

		public Task<DoorDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// Id() carries the door, and sdkey carries the session key passed in on each call
			// rather than stored in the query.
			return QueryBuilder.Create(system.Uri)
							.Endpoint("Doors")
							.Id(doorId)
							.UrlParameter("sdkey", sessionKey)
							.Get().ToQuery()
							.SendAsync<DoorDto>(cancellationToken);
		}
	}
}
