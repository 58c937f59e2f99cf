/*
 * Creates a site by posting a SiteDto as XML to the Sites endpoint under a caller-supplied string
 * id, with the session key, and hands back the IntResult task the builder produces.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddSiteCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly SiteDto site;

        /// <summary>
        /// Both values are only stored here; nothing is sent until ExecuteAsync runs.
        /// </summary>
        public AddSiteCommandQuery(string id, SiteDto site)
        {
            this.id = id;
            this.site = site;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Sites")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(site)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
