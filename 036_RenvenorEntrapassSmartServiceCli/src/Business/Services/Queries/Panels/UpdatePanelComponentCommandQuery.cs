/*
 * Saves changes to one panel component. ExecuteAsync puts dto.Id in the PanelComponents path, adds
 * the session key as sdkey, sends the whole dto through PutXml, and reads the reply as a
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Panels
{
	public class UpdatePanelComponentCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly PanelComponentDto dto;

		public UpdatePanelComponentCommandQuery(ISystemBase system, PanelComponentDto dto)
		{
			this.system = system;
			this.dto = dto;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// dto.Id is read when ExecuteAsync runs, not at construction, so a null dto fails here
			// with NullReferenceException rather than in the constructor.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("PanelComponents")
			                   .Id(dto.Id)
			                   .UrlParameter("sdkey", sessionKey)
			                   .PutXml(dto)
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
