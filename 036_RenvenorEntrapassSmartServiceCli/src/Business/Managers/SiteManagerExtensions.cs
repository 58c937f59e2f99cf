/*
 * Adds overloads to ISiteManager that supply CancellationToken.None and the Standard field set. It
 * also adds a save operation that chooses between add and update by the model's id. The
 * synchronous forms hand the matching async overload to AsyncHelper.RunSync and return its result
 * directly.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public static class SiteManagerExtensions
    {
        #region Add

        public static Task<bool> AddAsync(this ISiteManager manager, SiteModel model)
        {
            // Adds without cancellation; the interface's bool result is returned unchanged.
            return manager.AddAsync(model, CancellationToken.None);
        }

        public static bool Add(this ISiteManager manager, SiteModel model)
        {
            return AsyncHelper.RunSync(() => manager.AddAsync(model));
        }

        #endregion

        #region Update

        public static Task<bool> UpdateAsync(this ISiteManager manager, SiteModel model)
        {
            // Updates without cancellation; the model goes to the interface as given.
            return manager.UpdateAsync(model, CancellationToken.None);
        }

        public static bool Update(this ISiteManager manager, SiteModel model)
        {
            return AsyncHelper.RunSync(() => manager.UpdateAsync(model));
        }

        #endregion

        #region Save

        public static Task<bool> SaveAsync(this ISiteManager manager, SiteModel model, CancellationToken cancellationToken)
        {
            // The choice rests on the id alone: zero or below means a new site to add, and any
            // positive id is updated. For example, Id 0 or -1 goes to AddAsync and Id 12 goes to
            // UpdateAsync. A null model throws NullReferenceException on this check.
            if (model.Id <= 0)
            {
                return manager.AddAsync(model, cancellationToken);
            }
            return manager.UpdateAsync(model, cancellationToken);
        }

        public static Task<bool> SaveAsync(this ISiteManager manager, SiteModel model)
        {
            // The same id-based choice, without cancellation.
            return manager.SaveAsync(model, CancellationToken.None);
        }

        public static bool Save(this ISiteManager manager, SiteModel model)
        {
            // Runs SaveAsync(model) through AsyncHelper.RunSync, so the add-or-update rule above
            // applies unchanged.
            return AsyncHelper.RunSync(() => manager.SaveAsync(model));
        }

        #endregion

        #region Delete

        public static Task<bool> DeleteAsync(this ISiteManager manager, int siteId)
        {
            // The id is forwarded as given, with no range check here.
            return manager.DeleteAsync(siteId, CancellationToken.None);
        }

        public static bool Delete(this ISiteManager manager, int siteId)
        {
            return AsyncHelper.RunSync(() => manager.DeleteAsync(siteId));
        }

        #endregion

        #region Hierarchy

        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this ISiteManager manager, int siteId)
        {
            // Returns the site's hierarchy entries without cancellation.
            return manager.GetHierarchyAsync(siteId, CancellationToken.None);
        }

        public static IEnumerable<HierarchyModel> GetHierarchy(this ISiteManager manager, int siteId)
        {
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(siteId));
        }

        #endregion

        #region List

        public static Task<IEnumerable<SiteFieldModel>> GetListAsync(this ISiteManager manager)
        {
            // Calls the interface directly with Standard fields and CancellationToken.None rather
            // than chaining through another extension.
            return manager.GetListAsync(SiteExtraFieldType.Standard, CancellationToken.None);
        }

        public static IEnumerable<SiteFieldModel> GetList(this ISiteManager manager)
        {
            // The method group binds to the parameterless GetListAsync extension above, so the
            // synchronous list also uses Standard fields.
            return AsyncHelper.RunSync(manager.GetListAsync);
        }

        #endregion
    }
}
