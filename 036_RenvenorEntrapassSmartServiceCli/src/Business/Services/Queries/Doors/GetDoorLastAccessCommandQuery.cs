/*
 * Requests last-access rows for a door from the LastDoorAccess endpoint, returned as
 * ArrayOfSmartLinkDataRowDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	public class GetDoorLastAccessCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
	{
		private readonly ISystemBase system;
		private readonly int doorId;
		/// <summary>
		/// Sent as given, with no range check in this class.
		/// </summary>
		private readonly int accessType;

		public GetDoorLastAccessCommandQuery(ISystemBase system, int doorId, int accessType)
		{
			this.system = system;
			this.doorId = doorId;
			this.accessType = accessType;
		}

		public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// Unlike GetDoorCommandQuery, the door id goes out as an id URL parameter rather than
			// through Id(); sdkey, id and accessType are added in that order.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("LastDoorAccess")
				.UrlParameter("sdkey", sessionKey)
				.UrlParameter("id", doorId)
				.UrlParameter("accessType", accessType)
				.Get().ToQuery()
				.SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
		}
	}
}
