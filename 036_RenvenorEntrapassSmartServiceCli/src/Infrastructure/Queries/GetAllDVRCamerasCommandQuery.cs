/*
 * Requests the cameras of DVRs of one brand and returns the raw response body as a stream instead
 * of a parsed DTO.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetAllDVRCamerasCommandQuery : ICommandQuery<Stream>
	{
		private readonly int version;
		private readonly string brand;

		/// <summary>
		/// version defaults to 1 and is always sent.
		/// </summary>
		public GetAllDVRCamerasCommandQuery(string brand, int version = 1)
		{
			this.version = version;
			this.brand = brand;
		}

		#region Implementation of ICommandQuery<out Stream>
		public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// brand is added only when it is not the empty string, so "" leaves it out of the URL.
			// The check compares with string.Empty only, so a null brand still passes it.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("DVRsCameras")
				.SessionKey(sessionKey)
				.UrlParameter("brand", brand, () => brand != string.Empty)
				.UrlParameter("version", version)
				.Get()
				.ToQuery()
				.SendAsync<Stream>(cancellationToken);
		}
		#endregion
	}
}
