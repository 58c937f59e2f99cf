/*
 * Lists sites as light components with a Get on the Sites endpoint, passing only the session key,
 * and yields ArrayOfLightComponentOfSiteDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSitesCommandQuery : ICommandQuery<ArrayOfLightComponentOfSiteDto>
    {
        public Task<ArrayOfLightComponentOfSiteDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // No id is given here, unlike GetSiteByIdCommandQuery, which returns a single full
            // SiteDto.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Sites")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfSiteDto>(cancellationToken);
        }
    }
}
