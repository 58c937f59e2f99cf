/*
 * Fetches feature data for sites with a Get on SitesFeatures using only the session key, yielding
 * SitesFeaturesDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSitesFeaturesCommandQuery : ICommandQuery<SitesFeaturesDto>
    {
        public Task<SitesFeaturesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Leaving out Id is what separates this request from the single-site request in
            // GetSiteFeaturesCommandQuery.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SitesFeatures")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<SitesFeaturesDto>(cancellationToken);
        }
    }
}
