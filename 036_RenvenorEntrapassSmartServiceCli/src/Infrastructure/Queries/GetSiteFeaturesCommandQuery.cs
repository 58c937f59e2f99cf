/*
 * Fetches the feature data of one site with a Get on SitesFeatures plus the site id and session
 * key, read as SiteFeaturesDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSiteFeaturesCommandQuery : ICommandQuery<SiteFeaturesDto>
    {
        private readonly int id;

        public GetSiteFeaturesCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<SiteFeaturesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The endpoint is SitesFeatures, not Sites; GetSitesFeaturesCommandQuery calls it
            // without an id and reads SitesFeaturesDto instead.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SitesFeatures")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<SiteFeaturesDto>(cancellationToken);
        }
    }
}
