/*
 * Forwards site requests from the web layer to the Site member of the service context. It covers
 * the site list, a single read, add, update and delete, plus reading and saving the site info
 * labels. Each call awaits the client and returns its result unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access sites
    /// </summary>
    public class SiteService
    {
        /// <summary>
        /// Shared client context; all calls use its Site member.
        /// </summary>
        private readonly ISmartServiceContext context;

        public SiteService(ISmartServiceContext context)
        {
            this.context = context;
        }

        public async Task<IEnumerable<SiteFieldModel>> GetListAsync(SiteExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            return await context.Site.GetListAsync(extraFields, cancellationToken);
        }

        public async Task<SiteModel> GetAsync(int siteId, CancellationToken cancellationToken)
        {
            return await context.Site.GetAsync(siteId, cancellationToken);
        }

        public async Task<bool> AddAsync(SiteModel site, CancellationToken cancellationToken)
        {
            return await context.Site.AddAsync(site, cancellationToken);
        }

        public async Task<bool> UpdateAsync(SiteModel site, CancellationToken cancellationToken)
        {
            return await context.Site.UpdateAsync(site, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int siteId, CancellationToken cancellationToken)
        {
            return await context.Site.DeleteAsync(siteId, cancellationToken);
        }

        /// <summary>
        /// The token may be left out; it then defaults to CancellationToken.None.
        /// </summary>
        public async Task<IEnumerable<SiteInfoLabelModel>> GetSiteInfoLabelsAsync(CancellationToken cancellationToken = default)
        {
            return await context.Site.GetSiteInfoLabelsAsync(cancellationToken);
        }

        /// <summary>
        /// The whole label list goes to the client in one call, and nothing is returned to the
        /// caller.
        /// </summary>
        public async Task SaveSiteInfoLabelAsync(List<SiteInfoLabelModel> siteInfoLabels, CancellationToken cancellationToken)
        {
            await context.Site.SaveSiteInfoLabelAsync(siteInfoLabels, cancellationToken);
        }
    }
}
