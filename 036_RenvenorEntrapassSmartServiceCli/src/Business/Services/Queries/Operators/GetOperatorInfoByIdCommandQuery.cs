/*
 * Fetches one operator record. ExecuteAsync sends a GET to OperatorInfos with operatorInfoId in
 * the path and the session key as sdkey, and reads the reply into an OperatorInfoDto, the same
 * type the add query posts.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Operators
{
	public class GetOperatorInfoByIdCommandQuery: ICommandQuery<OperatorInfoDto>
	{
		private readonly ISystemBase system;
		private readonly int operatorInfoId;

		public GetOperatorInfoByIdCommandQuery(ISystemBase system, int operatorInfoId)
		{
			this.system = system;
			this.operatorInfoId = operatorInfoId;
		}

		public Task<OperatorInfoDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			// Both fields are readonly and the request is built afresh on each call, so one
			// instance can be executed again with a new session key.
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("OperatorInfos")
			                   .Id(operatorInfoId)
			                   .UrlParameter("sdkey", sessionKey)
			                   .Get()
			                   .ToQuery()
			                   .SendAsync<OperatorInfoDto>(cancellationToken);
		}
	}
}
