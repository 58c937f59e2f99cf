/*
 * Reads the site info labels with a Get on SiteInfoLabels using only the session key, with no id,
 * and yields SiteInfoLabelsDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSiteInfoLabelsCommandQuery : ICommandQuery<SiteInfoLabelsDto>
    {
        public Task<SiteInfoLabelsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // SetSiteInfoLabelsCommandQuery writes the same DTO back to this endpoint with PutXml.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SiteInfoLabels")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<SiteInfoLabelsDto>(cancellationToken);
        }
    }
}
