/*
 * Fetches one panel component: a GET to PanelComponents with componentId in the path and the
 * session key as sdkey. The reply is read into a PanelComponentDto, which
 * UpdatePanelComponentCommandQuery can send back after edits.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Panels
{
	public class GetPanelComponentCommandQuery: ICommandQuery<PanelComponentDto>
	{
		private readonly ISystemBase system;
		private readonly int componentId;

		public GetPanelComponentCommandQuery(ISystemBase system, int componentId)
		{
			this.system = system;
			this.componentId = componentId;
		}

		public Task<PanelComponentDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("PanelComponents")
			                   .Id(componentId)
			                   .UrlParameter("sdkey", sessionKey)
			                   .Get()
			                   .ToQuery()
			                   .SendAsync<PanelComponentDto>(cancellationToken);
		}
	}
}
