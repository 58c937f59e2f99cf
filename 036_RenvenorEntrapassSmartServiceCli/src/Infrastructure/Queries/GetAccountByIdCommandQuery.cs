/*
 * Fetches one account by int id from the Accounts endpoint with a GET and deserializes the reply
 * into AccountDto. GetAccountsCommandQuery uses the same endpoint without Id and gets the light
 * list instead.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetAccountByIdCommandQuery : ICommandQuery<AccountDto>
    {
        private readonly int id;

        public GetAccountByIdCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<AccountDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Accounts")
                .Id(id)
                .SessionKey(sessionKey)                
                .Get()
                .ToQuery()
                .SendAsync<AccountDto>(cancellationToken);
        }
    }
}
