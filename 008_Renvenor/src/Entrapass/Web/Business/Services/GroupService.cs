using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access all types of groups
    /// </summary>
    public class GroupService
    {
        private readonly ISmartServiceContext context;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Smart Service context</param>
        public GroupService(ISmartServiceContext context)
        {
            this.context = context;
        }
        /// <summary>
        /// Gets all floor groups
        /// </summary>
        /// <param name="extraFieldType">Includes selected properties from FloorGroupExtraFieldType if not Undefined</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns list of all floor groups</returns>
        public Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupListAsync(FloorGroupExtraFieldType extraFieldType = FloorGroupExtraFieldType.Undefined, CancellationToken cancellationToken = default)
        {
            // With the default Undefined, the floor groups come back without any extra properties.
            return context.Group.GetFloorGroupListAsync(extraFieldType, cancellationToken);
        }

        /// <summary>
        /// Gets floor groups of selected site
        /// </summary>
        /// <param name="ownerId">Owner(Site) in which search</param>
        /// <param name="includeUndefined">Flag if we want to include undefined</param>
        /// <param name="extraFieldType">Includes selected properties from FloorGroupExtraFieldType if not Undefined</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns floor groups list</returns>
        public Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupListOwnerAsync(int ownerId, bool includeUndefined = false, FloorGroupExtraFieldType extraFieldType = FloorGroupExtraFieldType.Undefined, CancellationToken cancellationToken = default)
        {
            // By default, undefined floor groups are left out. Pass includeUndefined to get them
            // too.
            return context.Group.GetFloorGroupListOwnerAsync(ownerId, includeUndefined, extraFieldType, cancellationToken);
        }

        /// <summary>
        /// Gets floor groups of selected site
        /// </summary>
        /// <param name="ownerId">Owner(Site) in which search</param>
        /// <param name="cancellationToken">Propagates notification that operations should be canceled</param>
        /// <returns>Returns floor groups list</returns>
        public Task<IEnumerable<FloorGroupFieldModel>> GetFloorGroupOwnerAsync(int ownerId, CancellationToken cancellationToken = default)
        {
            // This overload has no includeUndefined or extra field options, so its filtering is
            // whatever the backend applies by default.
            return context.Group.GetFloorGroupOwnerAsync(ownerId, cancellationToken);
        }
    }
}
