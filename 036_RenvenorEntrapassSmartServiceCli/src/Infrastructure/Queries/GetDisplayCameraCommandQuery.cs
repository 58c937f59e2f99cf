/*
 * Asks the DisplayCamera endpoint for one camera by id and returns the raw response stream, with a
 * version parameter that defaults to 1.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetDisplayCameraCommandQuery : ICommandQuery<Stream>
	{
		private readonly int id;
		private readonly int version;

		public GetDisplayCameraCommandQuery(int id, int version = 1)
		{
			this.id = id;
			this.version = version;
		}

		#region Implementation of ICommandQuery<out Stream>
		public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The chain matches GetDVRCamerasCommandQuery: endpoint, id, session key, version,
			// then GET. Only the endpoint name differs.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("DisplayCamera")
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
