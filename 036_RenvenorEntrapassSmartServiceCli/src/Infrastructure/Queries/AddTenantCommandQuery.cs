/*
 * Posts a TenantDto to the Tenants endpoint with only the session key and no Id step, so the
 * request names no particular id; the reply is read as an IntResult.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddTenantCommandQuery : ICommandQuery<IntResult>
    {
        private readonly TenantDto tenant;

        public AddTenantCommandQuery(TenantDto tenant)
        {
            this.tenant = tenant;
        }
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Tenants")
                .SessionKey(sessionKey)                
                .PostXml(tenant)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
