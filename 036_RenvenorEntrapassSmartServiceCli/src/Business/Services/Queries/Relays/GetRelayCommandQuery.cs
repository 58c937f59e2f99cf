/*
 * Fetches one relay: a GET to Relays with relayId in the path and the session key as sdkey. The
 * reply is read into a RelayDto, which UpdateRelayCommandQuery can send back after edits.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays
{
	public class GetRelayCommandQuery: ICommandQuery<RelayDto>
	{
		private readonly ISystemBase system;
		private readonly int relayId;

		public GetRelayCommandQuery(ISystemBase system, int relayId)
		{
			this.system = system;
			this.relayId = relayId;
		}

		public Task<RelayDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("Relays")
			                   .Id(relayId)
			                   .UrlParameter("sdkey", sessionKey)
			                   .Get()
			                   .ToQuery()
			                   .SendAsync<RelayDto>(cancellationToken);
		}
	}
}
