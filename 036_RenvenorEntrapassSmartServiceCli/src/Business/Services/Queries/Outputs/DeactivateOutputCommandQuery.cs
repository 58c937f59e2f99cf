/*
 * Switches one output off, mirroring the activate query except for the endpoint: a PUT to
 * DeactivateOutput carrying sdkey and the output number as id, with the reply read as a
 * ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
// ReSharper disable ClassNeverInstantiated.Global
// ReSharper disable UnusedMember.Global

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs
{
	public class DeactivateOutputCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly int outputId;

		public DeactivateOutputCommandQuery(ISystemBase system, int outputId)
		{
			this.system = system;
			this.outputId = outputId;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// The number travels only as the id URL parameter; no Id path step is added and no XML
			// body is attached to the PUT.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("DeactivateOutput")
			                   .UrlParameter("sdkey", sessionKey)
			                   .UrlParameter("id", outputId)
			                   .Put()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
