/*
 * Reads one video view by numeric id from VideoViews and deserializes it into a VideoViewDto;
 * UpdateVideoViewCommandQuery writes the same endpoint back.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetVideoViewCommandQuery : ICommandQuery<VideoViewDto>
	{
		private readonly int id;

		public GetVideoViewCommandQuery(int id)
		{
			this.id = id;
		}

		#region Implementation of ICommandQuery<VideoViewDto>
		public Task<VideoViewDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// Each call builds a fresh GET from the stored id and the session key it is given.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("VideoViews")
				.Id(id)
				.SessionKey(sessionKey)
				.Get()
				.ToQuery()
				.SendAsync<VideoViewDto>(cancellationToken);
		}
		#endregion
	}
}
