using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Used to manage site related calls made to the SmartService.
    /// </summary>
    public interface ISiteService
    {
        /// <summary>
        /// Get a list of <see cref="SiteFieldModel"/> containing hierarchy information
        /// </summary>
        Task<IEnumerable<SiteFieldModel>> GetListAsync(SiteExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken));
        
        /// <summary>
        /// Get the site/zone associated hierarchy for a given ID
        /// </summary>
        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int siteId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the site info labels.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<IEnumerable<SiteInfoLabelModel>> GetSiteInfoLabelsAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Saves the site info label.
        /// </summary>
        /// <param name="siteInfoLabelsModel">The siteInfoLabelsModel.</param>
        Task SaveSiteInfoLabelAsync(List<SiteInfoLabelModel> siteInfoLabelsModel, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get an existing <see cref="SiteModel"/>
        /// </summary>
        Task<SiteModel> GetAsync(int siteId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Adds a new site
        /// </summary>
        Task<bool> AddAsync(SiteModel model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Updates a site
        /// </summary>
        Task<bool> UpdateAsync(SiteModel model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Remove's a site from the server
        /// </summary>
        Task<bool> DeleteAsync(int siteId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
