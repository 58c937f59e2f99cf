/*
 * Lists accounts with a GET on Accounts, using only the session key, and parses the reply into
 * ArrayOfLightComponentOfAccountDto. Its items are LightComponentOfAccount elements, and the empty
 * constructor leaves nothing to configure.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetAccountsCommandQuery : ICommandQuery<ArrayOfLightComponentOfAccountDto>
    {
        public GetAccountsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfAccountDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Accounts")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfAccountDto>(cancellationToken);
        }
    }
}
