/*
 * Saves changes to one relay. ExecuteAsync puts relay.Id in the Relays path, adds the session key
 * as sdkey, sends the whole RelayDto through PutXml, and reads the reply as a
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays
{
	public class UpdateRelayCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly RelayDto relay;

		public UpdateRelayCommandQuery(ISystemBase system, RelayDto relay)
		{
			this.system = system;
			this.relay = relay;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// relay.Id is read only when ExecuteAsync runs, so a null relay fails here with
			// NullReferenceException, not in the constructor.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("Relays")
			                   .Id(relay.Id)
			                   .UrlParameter("sdkey", sessionKey)
			                   .PutXml(relay)
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
