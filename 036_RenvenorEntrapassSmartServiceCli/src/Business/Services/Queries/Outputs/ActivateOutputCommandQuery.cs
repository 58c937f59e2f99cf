/*
 * Switches one output on: ExecuteAsync sends a PUT to the ActivateOutput endpoint with the session
 * key and the output number as the sdkey and id URL parameters, then reads the reply as a
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
// ReSharper disable ClassNeverInstantiated.Global
// ReSharper disable UnusedMember.Global

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs
{
	public class ActivateOutputCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly int outputId;

		public ActivateOutputCommandQuery(ISystemBase system, int outputId)
		{
			this.system = system;
			this.outputId = outputId;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// The output is named only by the id URL parameter, with no Id path step, whereas the
			// relay activation queries pass their id both ways.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("ActivateOutput")
			                   .UrlParameter("sdkey", sessionKey)
			                   .UrlParameter("id", outputId)
			                   .Put()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
