/*
 * Writes the site info labels by putting a SiteInfoLabelsDto as XML to SiteInfoLabels with the
 * session key; it uses the result-less ICommandQuery, so the task carries no value.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetSiteInfoLabelsCommandQuery : ICommandQuery
    {
        private readonly SiteInfoLabelsDto siteInfoLabels;

        public SetSiteInfoLabelsCommandQuery(SiteInfoLabelsDto siteInfoLabels)
        {
            this.siteInfoLabels = siteInfoLabels;
        }

        /// <summary>
        /// Pairs with GetSiteInfoLabelsCommandQuery, which reads the same DTO from the same
        /// endpoint.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SiteInfoLabels")
                .SessionKey(sessionKey)
                .PutXml(siteInfoLabels)
                .ToQuery()
                .SendAsync(cancellationToken);
        }
    }
}
