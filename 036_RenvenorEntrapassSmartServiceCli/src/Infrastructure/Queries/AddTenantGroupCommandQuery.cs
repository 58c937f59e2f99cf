/*
 * Posts a TenantGroupDto, held in the field tenantList, to the TenantGroups endpoint with the
 * session key and no id. It returns a task for the IntResult reply, following the same chain as
 * AddTenantCommandQuery.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddTenantGroupCommandQuery : ICommandQuery<IntResult>
    {
        private readonly TenantGroupDto tenantList;

        public AddTenantGroupCommandQuery(TenantGroupDto tenantList)
        {
            this.tenantList = tenantList;
        }
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("TenantGroups")
                .SessionKey(sessionKey)                
                .PostXml(tenantList)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
