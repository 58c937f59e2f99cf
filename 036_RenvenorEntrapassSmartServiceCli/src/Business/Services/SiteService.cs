/*
 * Each method turns the call into one command query, runs it through CommandHandler and maps
 * between site models and the cluster DTOs the queries carry. Reads map their results into models.
 * AddAsync and UpdateAsync map the model into ClusterDto first. The info labels are saved as a
 * whole list inside one DTO.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Sites (the server's "clusters") and the labels of their information fields.
    /// </summary>
    public class SiteService : ServiceBase, ISiteService
    {
        public SiteService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Unlike the relay and schedule lists, extraFields has no default here and must be given.
        /// </summary>
        public async Task<IEnumerable<SiteFieldModel>> GetListAsync(SiteExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<SiteFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Site) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int siteId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<HierarchyModel>>(await CommandHandler.ExecuteGetAsync(new GetHierarchyCommandQuery(siteId, null), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<SiteInfoLabelModel>> GetSiteInfoLabelsAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<SiteInfoLabelModel>>(await CommandHandler.ExecuteGetAsync(new GetClusterInfoLabelsCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Sends the whole label list in one call. The plain Task hides the handler's result, so
        /// callers see only completion or an exception.
        /// </summary>
        public Task SaveSiteInfoLabelAsync(List<SiteInfoLabelModel> siteInfoLabelsModel, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteUpdateAsync(new SetClusterInfoLabelsCommandQuery(Map<ClusterInfoLabelsDto>(siteInfoLabelsModel)), cancellationToken);

        public async Task<SiteModel> GetAsync(int siteId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<SiteModel>(await CommandHandler.ExecuteGetAsync(new GetClusterByIdCommandQuery(siteId), cancellationToken).ConfigureAwait(false));

        public async Task<bool> AddAsync(SiteModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Sites are always added under parent "0", and the returned id overwrites model.Id.
            model.Id = await CommandHandler.ExecuteAddAsync(new AddClusterCommandQuery("0", Map<ClusterDto>(model)), cancellationToken).ConfigureAwait(false);
            // Returns true on every add that completes.
            return true;
        }

        /// <summary>
        /// model.Id must already be set; it is sent as text with the mapped ClusterDto.
        /// </summary>
        public async Task<bool> UpdateAsync(SiteModel model, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateClusterCommandQuery(model.Id.ToStringInvariant(), Map<ClusterDto>(model)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Returns the handler's task directly.
        /// </summary>
        public Task<bool> DeleteAsync(int siteId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteClusterCommandQuery(siteId), cancellationToken);
    }
}
