/*
 * Fetches the cameras of one DVR, chosen by numeric id, and hands back the unparsed response
 * stream. A version number travels as a URL parameter.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetDVRCamerasCommandQuery : ICommandQuery<Stream>
	{
		private readonly int id;
		private readonly int version;

		/// <summary>
		/// version defaults to 1 and is always sent, so callers that omit it still ask for version
		/// 1.
		/// </summary>
		public GetDVRCamerasCommandQuery(int id, int version = 1)
		{
			this.id = id;
			this.version = version;
		}

		#region Implementation of ICommandQuery<out Stream>
		public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri)
				.Endpoint("DVRCameras")
				.Id(id)
                .SessionKey(sessionKey)
				.UrlParameter("version", version)
				.Get()
				.ToQuery()
				.SendAsync<Stream>(cancellationToken);
		}
		#endregion
	}
}
