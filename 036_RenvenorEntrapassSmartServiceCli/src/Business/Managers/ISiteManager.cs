/*
 * Declares the asynchronous contract for sites: reading, adding, updating and deleting one,
 * reading its hierarchy links and listing sites with extra fields. Every member takes a
 * CancellationToken last.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;

    public interface ISiteManager
    {
		Task<SiteModel> GetAsync(int siteId, CancellationToken cancellationToken);
		
		Task<bool> AddAsync(SiteModel model, CancellationToken cancellationToken);

		Task<bool> UpdateAsync(SiteModel model, CancellationToken cancellationToken);

		Task<bool> DeleteAsync(int siteId, CancellationToken cancellationToken);
		
		Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int siteId, CancellationToken cancellationToken);

		/// <summary>
		/// extraFields picks which optional fields each returned SiteFieldModel carries.
		/// </summary>
		Task<IEnumerable<SiteFieldModel>> GetListAsync(SiteExtraFieldType extraFields, CancellationToken cancellationToken);
    }
}
