/*
 * Posts an AccountDto to the Accounts endpoint. The id and the DTO are captured at construction,
 * and ExecuteAsync builds the request from the system's Uri, that id and the session key. The DTO
 * goes through PostXml, and the returned task yields the IntResult.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddAccountCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly AccountDto account;

        public AddAccountCommandQuery(string id, AccountDto account)
        {
            this.id = id;
            this.account = account;
        }
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Accounts")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(account)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
