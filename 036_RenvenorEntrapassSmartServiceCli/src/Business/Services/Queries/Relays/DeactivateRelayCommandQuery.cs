/*
 * Switches one relay off with the same request shape as the activate query; only the endpoint,
 * DeactivateRelay, differs. relayId goes in the path and as id, the session key as sdkey, and the
 * PUT reply is read as a ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays
{
	public class DeactivateRelayCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly int relayId;

		public DeactivateRelayCommandQuery(ISystemBase system, int relayId)
		{
			this.system = system;
			this.relayId = relayId;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// No delay parameter is sent; only the temporary activation adds one.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("DeactivateRelay")
			                   .Id(relayId)
			                   .UrlParameter("sdkey", sessionKey)
			                   .UrlParameter("id", relayId)
			                   .Put()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
