/*
 * Fetches a hierarchy as a flat list of HierarchyItemDto records with a GET on Hierarchies that
 * carries the numeric id, the session key and a physicalAddress URL parameter.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetHierarchyCommandQuery : ICommandQuery<HierarchyDto>
    {
        private readonly int id;
        private readonly string physicalAddress;

        public GetHierarchyCommandQuery(int id, string physicalAddress)
        {
            this.id = id;           
            this.physicalAddress = physicalAddress;
        }

        /// <summary>
        /// Each call issues a new GET built from the stored id and physical address.
        /// </summary>
        public Task<HierarchyDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Hierarchies")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("physicalAddress", physicalAddress)
                .Get()
                .ToQuery()
                .SendAsync<HierarchyDto>(cancellationToken);
        }
    }
}
