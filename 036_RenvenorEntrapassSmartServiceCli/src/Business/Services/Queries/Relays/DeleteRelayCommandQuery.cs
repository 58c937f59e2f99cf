/*
 * Removes one relay record: a DELETE to Relays with relayId in the path and the session key as
 * sdkey, with the reply read as a ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays
{
	public class DeleteRelayCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly int relayId;

		public DeleteRelayCommandQuery(ISystemBase system, int relayId)
		{
			this.system = system;
			this.relayId = relayId;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// This targets the Relays resource path shared with the get and update queries, not
			// the action-style endpoints that switch the relay.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("Relays")
			                   .Id(relayId)
			                   .UrlParameter("sdkey", sessionKey)
			                   .Delete()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
