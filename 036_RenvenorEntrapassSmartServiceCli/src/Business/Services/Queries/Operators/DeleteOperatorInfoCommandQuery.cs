/*
 * Deletes one operator by its numeric id: operatorId goes into the OperatorInfos path through Id,
 * the session key rides along as sdkey, and the DELETE reply is read as a ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Operators
{
	public class DeleteOperatorInfoCommandQuery: ICommandQuery<ServiceCommandResult>
	{
		private readonly ISystemBase system;
		private readonly int operatorId;

		public DeleteOperatorInfoCommandQuery(ISystemBase system, int operatorId)
		{
			this.system = system;
			this.operatorId = operatorId;
		}

		public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// The operator is addressed by path id, so no directory parameters are added, unlike
			// the LDAP-based delete.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("OperatorInfos")
			                   .Id(operatorId)
			                   .UrlParameter("sdkey", sessionKey)
			                   .Delete()
			                   .ToQuery()
			                   .SendAsync<ServiceCommandResult>(cancellationToken);
		}
	}
}
