/*
 * Fetches one tenant group by integer id, together with a bypasstenantlist option. It chains a GET
 * on TenantGroups with .Id(id), the session key and bypasstenantlist as a URL parameter. It
 * returns SendAsync's task typed as TenantGroupDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetTenantGroupCommandQuery : ICommandQuery<TenantGroupDto>
    {
        private readonly int id;
        /// <summary>
        /// The option is kept as a string and forwarded unchanged as a query parameter. The id, by
        /// contrast, goes through Id().
        /// </summary>
        private readonly string bypasstenantlist;
        public GetTenantGroupCommandQuery(int id, string bypasstenantlist)
        {
            this.id = id;
            this.bypasstenantlist = bypasstenantlist;
        }

        public Task<TenantGroupDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("TenantGroups").Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("bypasstenantlist", bypasstenantlist)
                .Get()
                .ToQuery()
                .SendAsync<TenantGroupDto>(cancellationToken);
        }
    }
}
