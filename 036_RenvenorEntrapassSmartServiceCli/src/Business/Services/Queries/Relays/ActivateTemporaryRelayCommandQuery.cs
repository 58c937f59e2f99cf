/*
 * Switches one relay on for a limited time. It converts the duration to whole seconds, then sends
 * a PUT to TemporarilyActivateRelay carrying relayId in the path and as id, the session key as
 * sdkey, and the seconds as delay.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays
{
	public class ActivateTemporaryRelayCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly int relayId;
		private TimeSpan duration;

		public ActivateTemporaryRelayCommandQuery(ISystemBase system, int relayId, TimeSpan duration)
		{
			this.system = system;
			this.relayId = relayId;
			this.duration = duration;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// The cast truncates toward zero: 90.7 seconds becomes 90, and anything under one
			// second becomes 0.
			var secondsDuration = (int) duration.TotalSeconds;
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("TemporarilyActivateRelay")
			                   .Id(relayId)
			                   .UrlParameter("sdkey", sessionKey)
			                   .UrlParameter("id", relayId)
			                   .UrlParameter("delay", secondsDuration)
			                   .Put()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
