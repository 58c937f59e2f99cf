/*
 * Sends a VideoViewDto back to the VideoViews endpoint for the given id as an XML PUT and parses
 * the reply into a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class UpdateVideoViewCommandQuery : ICommandQuery<ServiceCommandResultDto>
	{
		/// <summary>
		/// This id is a string, while GetVideoViewCommandQuery reads the same endpoint with an int.
		/// </summary>
		private readonly string id;
		private readonly VideoViewDto videoView;

		public UpdateVideoViewCommandQuery(string id, VideoViewDto videoView)
		{
			this.id = id;
			this.videoView = videoView;
		}

		#region Implementation of ICommandQuery<ServiceCommandResultDto>
		public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
		                                                  CancellationToken cancellationToken)
		{
			// videoView becomes the request body. Its ShouldSerialize methods decide which of its
			// elements appear when it is written as XML.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("VideoViews")
				.Id(id)
				.SessionKey(sessionKey)
				.PutXml(videoView)
				.ToQuery()
				.SendAsync<ServiceCommandResultDto>(cancellationToken);
		}
		#endregion
	}
}
