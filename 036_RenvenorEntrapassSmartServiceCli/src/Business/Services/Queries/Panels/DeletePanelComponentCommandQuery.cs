/*
 * Removes one panel component: a DELETE to PanelComponents with the id in the path and the session
 * key as sdkey, with the reply read as a ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Panels
{
	public class DeletePanelComponentCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly int id;

		public DeletePanelComponentCommandQuery(ISystemBase system, int id)
		{
			this.system = system;
			this.id = id;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// No body is attached; the component is chosen only by the path id, the same path the
			// get and update queries use.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("PanelComponents")
			                   .Id(id)
			                   .UrlParameter("sdkey", sessionKey)
			                   .Delete()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
