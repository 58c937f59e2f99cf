/*
 * Deletes one operator info record by its numeric id with a DELETE on OperatorInfos that carries
 * the id and the session key, and returns a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteOperatorInfoCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int operatorId;

        public DeleteOperatorInfoCommandQuery(int operatorId)
        {
            this.operatorId = operatorId;
        }

        /// <summary>
        /// The result converts to true only when its Text equals the text of the OK instance. Any
        /// other reply converts to false, and so does a null result.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperatorInfos")
                .Id(operatorId)                
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
