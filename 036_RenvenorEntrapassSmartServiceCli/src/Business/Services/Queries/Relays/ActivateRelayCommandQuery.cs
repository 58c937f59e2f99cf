/*
 * Switches one relay on. ExecuteAsync sends a PUT to ActivateRelay with relayId both as the path
 * id and as the id URL parameter, plus the session key as sdkey, and reads the reply as a
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays
{
	public class ActivateRelayCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly int relayId;

		public ActivateRelayCommandQuery(ISystemBase system, int relayId)
		{
			this.system = system;
			this.relayId = relayId;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// Both forms of the id come from the same relayId field, so the path and the parameter
			// always agree.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("ActivateRelay")
			                   .Id(relayId)
			                   .UrlParameter("sdkey", sessionKey)
			                   .UrlParameter("id", relayId)
			                   .Put()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
