/*
 * Sends an AccountDto to the Accounts endpoint under a string id through PutXml, where
 * AddAccountCommandQuery uses PostXml. The outcome is read as ServiceCommandResultDto rather than
 * the IntResult the add returns. Neither the id nor the account is checked for null here.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateAccountCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly AccountDto account;

        public UpdateAccountCommandQuery(string id, AccountDto account)
        {
            this.id = id;
            this.account = account;
        }
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Accounts")
                .Id(id)
                .SessionKey(sessionKey)
                .PutXml(account)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
