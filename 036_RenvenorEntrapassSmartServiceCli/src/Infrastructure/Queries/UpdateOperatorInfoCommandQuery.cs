/*
 * Sends an OperatorInfoDto as the XML body of a PUT under OperatorInfos for the given id, with the
 * session key attached, and reads the reply as IntResult.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateOperatorInfoCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly OperatorInfoDto operatorInfo;

        public UpdateOperatorInfoCommandQuery(string id, OperatorInfoDto operatorInfo)
        {
            this.id = id;
            this.operatorInfo = operatorInfo;
        }


        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Fill in only the fields to send: the DTO's ShouldSerialize methods leave out null
            // properties whenever XmlSerializer writes it.
            return
                QueryBuilder.Create(system.Uri)
                            .Endpoint("OperatorInfos")
                            .Id(id)
                            .SessionKey(sessionKey)
                            .PutXml(operatorInfo)
                            .ToQuery()
                            .SendAsync<IntResult>(cancellationToken);
        }
    }
}
