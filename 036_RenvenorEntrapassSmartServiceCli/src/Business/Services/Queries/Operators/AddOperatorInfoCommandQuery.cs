/*
 * Sends a new operator record to the service. ExecuteAsync builds an OperatorInfos request, adds
 * the session key as the sdkey URL parameter, attaches the dto through PostXml, and returns the
 * integer the service replies with.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Operators
{
	public class AddOperatorInfoCommandQuery: ICommandQuery<int>
	{
		private readonly ISystemBase system;
		private readonly OperatorInfoDto dto;

		public AddOperatorInfoCommandQuery(ISystemBase system, OperatorInfoDto dto)
		{
			this.system = system;
			this.dto = dto;
		}

		public Task<int> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// Id() is called with no argument here, while the get and delete queries pass an
			// existing operator id.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("OperatorInfos")
			                   .Id()
			                   .UrlParameter("sdkey", sessionKey)
			                   .PostXml(dto)
			                   .ToQuery()
			                   .SendAsync<int>(cancellationToken);
		}
	}
}
