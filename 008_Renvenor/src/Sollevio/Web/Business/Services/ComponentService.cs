/*
 * Gives the web layer component status lookups by forwarding each request, with its cancellation
 * token, to the Component member of the injected smart-service context and returning that call's
 * task unawaited.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.Business.Services
{
	public class ComponentService
	{
		/// <summary>
		/// Stored as given; both methods dereference it, so it must not be null.
		/// </summary>
		private readonly ISmartServiceContext context;

		public ComponentService(ISmartServiceContext context)
		{
			this.context = context;
		}

		public Task<IEnumerable<LineStatusModel>> GetFullStatusAsync(int componentId, CancellationToken cancellationToken)
		{
			return context.Component.GetFullStatusAsync(componentId, cancellationToken);
		}

		public Task<IEnumerable<short>> GetSerialDeviceListAsync(int gatewayId, CancellationToken cancellationToken)
		{
			return context.Component.GetSerialDeviceListAsync(gatewayId, cancellationToken);
		}
	}
}
