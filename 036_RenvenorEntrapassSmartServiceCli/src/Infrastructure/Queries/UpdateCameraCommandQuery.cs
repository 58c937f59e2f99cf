/*
 * Sends an edited CameraInfoDto back to the Cameras endpoint as an XML PUT for the given id and
 * parses the reply into a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class UpdateCameraCommandQuery : ICommandQuery<ServiceCommandResultDto>
	{
		/// <summary>
		/// This id is a string, unlike the int id GetCameraCommandQuery uses to read the same
		/// endpoint.
		/// </summary>
		private readonly string id;
		private readonly CameraInfoDto cameraInfo;

		public UpdateCameraCommandQuery(string id, CameraInfoDto cameraInfo)
		{
			this.id = id;
			this.cameraInfo = cameraInfo;
		}

		#region Implementation of ICommandQuery<ServiceCommandResultDto>
		public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
		                                                  CancellationToken cancellationToken)
		{
			// PutXml takes cameraInfo as the XML body and sets the PUT verb, which is why no Get()
			// appears in this chain.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("Cameras")
				.Id(id)
				.SessionKey(sessionKey)
				.PutXml(cameraInfo)
				.ToQuery()
				.SendAsync<ServiceCommandResultDto>(cancellationToken);
		}
		#endregion
	}
}
