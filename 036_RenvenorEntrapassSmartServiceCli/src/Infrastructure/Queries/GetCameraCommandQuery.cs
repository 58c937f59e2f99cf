/*
 * Fetches one camera by numeric id from the Cameras endpoint and deserializes the reply into a
 * CameraInfoDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetCameraCommandQuery : ICommandQuery<CameraInfoDto>
	{
		private readonly int id;

		public GetCameraCommandQuery(int id)
		{
			this.id = id;
		}

		#region Implementation of ICommandQuery<CameraInfoDto>
		public Task<CameraInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The request is rebuilt from the readonly id on every call; nothing else is kept
			// between executions.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("Cameras")
				.Id(id)
				.SessionKey(sessionKey)
				.Get()
				.ToQuery()
				.SendAsync<CameraInfoDto>(cancellationToken);
		}
		#endregion
	}
}
