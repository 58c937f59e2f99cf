using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using System.Collections.Generic;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Provides extensions methods for <see cref="IGroupService"/>.
    /// </summary>
    public static class GroupServiceExtensions
    {
        /// <summary>
        /// Gets the complete list of floor groups without filter and parameter
        /// </summary>
        /// <param name="service">An object implementing <see cref="IGroupService"/> interface.</param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use FloorGroupReferenceFields enum type to build this value with the list of avaliable reference type properties.</param>
        /// <returns>An object enumeration containing <see cref="FloorGroupFieldModel"/> objects.</returns>
        public static IEnumerable<FloorGroupFieldModel> GetFloorGroupList(this IGroupService service, FloorGroupExtraFieldType extraFields = FloorGroupExtraFieldType.Standard) => AsyncHelper.RunSync(() => service.GetFloorGroupListAsync(extraFields));

        /// <summary>
        /// Gets the complete list of floor groups associate with owner
        /// </summary>
        /// <param name="service">An object implementing <see cref="IGroupService"/> interface.</param>
        /// <param name="ownerId">A integer representing the id of the owner model</param>
        /// <returns>An object enumeration containing <see cref="FloorGroupFieldModel"/> objects.</returns>
        public static IEnumerable<FloorGroupFieldModel> GetFloorGroupListOwnerAsync(this IGroupService service, int ownerId) => AsyncHelper.RunSync(() => service.GetFloorGroupListOwnerAsync(ownerId, false, FloorGroupExtraFieldType.Standard, default(CancellationToken)));

        /// <summary>
        /// Gets a collection of the floor groups associated to the reference
        /// </summary>
        /// <param name="service">An object implementing <see cref="IGroupService"/> interface.</param>
        /// <param name="ownerId">reference object id</param>
        /// <returns>A collection of <see cref="FloorGroupFieldModel"/> objects</returns>
        public static IEnumerable<FloorGroupFieldModel> GetFloorGroupOwner(this IGroupService service, int ownerId) => AsyncHelper.RunSync(() => service.GetFloorGroupOwnerAsync(ownerId));
    }
}
