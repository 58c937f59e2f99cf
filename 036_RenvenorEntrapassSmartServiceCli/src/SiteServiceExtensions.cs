namespace Renvenor.Entrapass.SmartService.Client
{
    using Business.Models.Sites;
    using Business.Services;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Business.Models.ObjectLinks;

    /// <summary>
    /// Shortcut and blocking overloads over ISiteService. Where a token is not taken, an empty one
    /// is supplied.
    /// </summary>
    public static class SiteServiceExtensions
    {
        /// <summary>
        /// Sends a request to EntraPass, to get the List of Sites with all fields
        /// </summary>
        ///
        /// <param name="service"> Site service</param>
        ///
        /// <returns> Sites List</returns>
        public static Task<IEnumerable<SiteFieldModel>> GetListAsync(this ISiteService service)
        {
            // Always asks for standard fields.
            return service.GetListAsync(SiteExtraFieldType.Standard);
        }

        /// <summary>
        /// Sends a request to EntraPass, to get the List of Sites with all fields.
        /// </summary>
        ///
        /// <param name="service"> Site service</param>
        ///
        /// <returns> Sites List</returns>
        public static IEnumerable<SiteFieldModel> GetList(this ISiteService service)
        {
            // The method group resolves to the parameterless extension above, so the list uses
            // standard fields.
            return AsyncHelper.RunSync(service.GetListAsync);
        }

        /// <summary>
        /// Hierarchy without cancellation.
        /// </summary>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this ISiteService service, int siteId)
        {
            return service.GetHierarchyAsync(siteId, default(CancellationToken));
        }

        public static IEnumerable<HierarchyModel> GetHierarchy(this ISiteService service, int siteId)
        {
            return AsyncHelper.RunSync(() => service.GetHierarchyAsync(siteId));
        }

        /// <summary>
        /// Sends a request to EntraPass, to get the List of Labels related to site, to display on door configuration
        /// </summary>
        ///
        /// <param name="service"> Site service</param>
        ///
        /// <returns> Sites Info Labels List</returns>
        public static IEnumerable<SiteInfoLabelModel> GetSiteInfoLabels(this ISiteService service)
        {
            // Passes an empty token, so the wait cannot be cancelled.
            return AsyncHelper.RunSync(() => service.GetSiteInfoLabelsAsync(default(CancellationToken)));
        }

        /// <summary>
        /// Sends a request to EntraPass to add a new Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="model"> Model containing all the information related to the site.</param>
        ///
        /// <returns> True if the settings were sent to EntraPass.</returns>
        public static Task<bool> AddAsync(this ISiteService service,
                                SiteModel model)
        {
            // No token can be given; the call runs until the server responds.
            return service.AddAsync(model, default(CancellationToken));
        }

        /// <summary>
        /// Sends a request to EntraPass to add a new Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="model"> Model containing all the information related to the site.</param>
        ///
        /// <returns> True if the settings were sent to EntraPass.</returns>
        public static bool Add(this ISiteService service,
                                SiteModel model)
        {
            // Calls the interface method directly instead of the extension above; the effect is
            // the same.
            return AsyncHelper.RunSync(() => service.AddAsync(model, default(CancellationToken)));
        }

        /// <summary>
        /// Sends a request to EntraPass to update a Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="model"> Model containing all the information related to the site.</param>
        ///
        /// <returns> True if the settings were sent to EntraPass.</returns>
        public static Task<bool> UpdateAsync(this ISiteService service,
                                SiteModel model)
        {
            // Update with no way to cancel.
            return service.UpdateAsync(model, default(CancellationToken));
        }

        /// <summary>
        /// Sends a request to EntraPass to update a Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="model"> Model containing all the information related to the site.</param>
        ///
        /// <returns> True if the settings were sent to EntraPass.</returns>
        public static bool Update(this ISiteService service,
                                SiteModel model)
        {
            // Blocking update.
            return AsyncHelper.RunSync(() => service.UpdateAsync(model, default(CancellationToken)));
        }

        /// <summary>
        /// Sends a request to EntraPass to add or update a Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="model"> Model containing all the information related to the site.</param>
        /// <param name="cancellationToken"> Cancellation token</param>
        ///
        /// <returns> True if the settings were sent to EntraPass.</returns>
        public static Task<bool> SaveAsync(this ISiteService service,
                                SiteModel model,
                                CancellationToken cancellationToken = default(CancellationToken))
        {
            // An Id of zero or below is treated as a new site and added; any positive Id updates
            // the existing one. For example, Id 0 adds a site and Id 5 updates site 5.
            return model.Id <= 0 ? service.AddAsync(model, cancellationToken) : service.UpdateAsync(model, cancellationToken);
        }

        /// <summary>
        /// Sends a request to EntraPass to add or update a Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="model"> Model containing all the information related to the site.</param>
        ///
        /// <returns> True if the settings were sent to EntraPass.</returns>
        public static Task<bool> SaveAsync(this ISiteService service,
                                SiteModel model)
        {
            // Supplies an empty token to the overload that takes one.
            return service.SaveAsync(model, default(CancellationToken));
        }

        /// <summary>
        /// Sends a request to EntraPass to add or update a Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="model"> Model containing all the information related to the site.</param>
        ///
        /// <returns> True if the settings were sent to EntraPass.</returns>
        public static bool Save(this ISiteService service,
                                SiteModel model)
        {
            // Blocking save with the same add-or-update rule on model.Id; a null model throws.
            return AsyncHelper.RunSync(() => service.SaveAsync(model));
        }

        /// <summary>
        /// Sends a request to EntraPass to delete an Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="siteId"> Id of the site.</param>
        ///
        /// <returns> True if the site was deleted.</returns>
        public static Task<bool> DeleteAsync(this ISiteService service,
                                    int siteId)
        {
            // Delete with no way to cancel.
            return service.DeleteAsync(siteId, default(CancellationToken));
        }

        /// <summary>
        /// Sends a request to EntraPass to delete an Site.
        /// </summary>
        ///
        /// <param name="service"> Site service.</param>
        /// <param name="siteId"> Id of the site.</param>
        ///
        /// <returns> True if the site was deleted.</returns>
        public static bool Delete(this ISiteService service,
                                    int siteId)
        {
            // Blocking delete by site id.
            return AsyncHelper.RunSync(() => service.DeleteAsync(siteId, default(CancellationToken)));
        }
    }
}
