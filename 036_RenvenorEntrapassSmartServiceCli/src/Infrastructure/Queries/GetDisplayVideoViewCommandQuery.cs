/*
 * Fetches the display form of one video view by id from DisplayVideoViews and returns the raw
 * stream, with a version parameter that defaults to 1.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetDisplayVideoViewCommandQuery : ICommandQuery<Stream>
	{
		private readonly int id;
		private readonly int version;

		public GetDisplayVideoViewCommandQuery(int id, int version = 1)
		{
			this.id = id;
			this.version = version;
		}

		#region Implementation of ICommandQuery<out Stream>
		public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// Here version is added before the session key, the reverse of the order used by the
			// other stream queries in this folder.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("DisplayVideoViews")
				.Id(id)
				.UrlParameter("version", version)
                .SessionKey(sessionKey)
				.Get()
				.ToQuery()
				.SendAsync<Stream>(cancellationToken);
		}
		#endregion
	}
}
