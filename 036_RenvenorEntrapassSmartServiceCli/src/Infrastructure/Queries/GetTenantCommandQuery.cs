/*
 * Fetches one tenant by integer id. The method issues a GET on Tenants with .Id(id) and the
 * session key, and returns SendAsync's task typed as TenantDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetTenantCommandQuery : ICommandQuery<TenantDto>
    {
        private readonly int id;

        public GetTenantCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<TenantDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            // The method does not await, so building errors are thrown to the caller directly,
            // while send errors arrive through the returned task.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Tenants").Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<TenantDto>(cancellationToken);
        }
    }
}
