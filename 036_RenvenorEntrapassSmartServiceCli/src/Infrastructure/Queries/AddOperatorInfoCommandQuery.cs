/*
 * Posts an operator's info as XML to the OperatorInfos endpoint of a system and returns the reply
 * typed as IntResult. The constructor stores the id and the payload, and ExecuteAsync builds the
 * request from them together with the caller's session key.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddOperatorInfoCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;        
        private readonly OperatorInfoDto operatorInfo;

        public AddOperatorInfoCommandQuery(string id, OperatorInfoDto operatorInfo)
        {
            this.id = id;            
            this.operatorInfo = operatorInfo;
        }

        /// <summary>
        /// Each call builds and sends a new request from the stored fields, so one instance can be
        /// executed more than once.
        /// </summary>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperatorInfos")
                .Id(id)                
                .SessionKey(sessionKey)
                .PostXml(operatorInfo)                
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
