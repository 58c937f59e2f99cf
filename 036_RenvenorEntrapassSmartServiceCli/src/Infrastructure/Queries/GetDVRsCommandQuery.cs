/*
 * Lists the DVRs for one brand and parses the XML reply into a DVRsDto, one Items entry per DVR
 * element.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetDVRsCommandQuery : ICommandQuery<DVRsDto>
	{
		private readonly string brand;

		public GetDVRsCommandQuery(string brand)
		{
			this.brand = brand;
		}

		#region Implementation of ICommandQuery<DVRsDto>
		public Task<DVRsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// brand is added without the empty-string check that GetAllDVRCamerasCommandQuery
			// applies.
			return QueryBuilder.Create(system.Uri)
				.Endpoint("DVRs")
                .SessionKey(sessionKey)
				.UrlParameter("brand", brand)
				.Get()
				.ToQuery()
				.SendAsync<DVRsDto>(cancellationToken);
		}
		#endregion
	}
}
