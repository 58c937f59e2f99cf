using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Provides extension methods to <see cref="IPanelManager"/>.
    /// </summary>
    public static class PanelManagerExtensions
    {
        #region Partitions

        /// <summary>
        /// Gets all the partitions from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <returns>The list of partitions currently stored in the system.</returns>
        public static Task<IEnumerable<PartitionFieldModel>> GetPartitionListAsync(this IPanelManager manager, PanelComponentExtraFieldType extraFields)
        {
            // CancellationToken.None means the request can only end by finishing or by failing.
            return manager.GetPartitionListAsync(extraFields, CancellationToken.None);
        }

        /// <summary>
        /// Gets all the partitions from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>The list of partitions currently stored in the system.</returns>
        public static Task<IEnumerable<PartitionFieldModel>> GetPartitionListAsync(this IPanelManager manager, CancellationToken cancellationToken)
        {
            // Standard is the default set of extra fields used by every overload that does not
            // take extraFields.
            return manager.GetPartitionListAsync(PanelComponentExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        /// Gets all the partitions from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <returns>The list of partitions currently stored in the system.</returns>
        public static Task<IEnumerable<PartitionFieldModel>> GetPartitionListAsync(this IPanelManager manager)
        {
            // Goes through the extraFields overload, which in turn supplies
            // CancellationToken.None, so the defaults are set in one place for each parameter.
            return manager.GetPartitionListAsync(PanelComponentExtraFieldType.Standard);
        }

        /// <summary>
        /// Gets all the partitions from the system.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <returns>The list of partitions currently stored in the system.</returns>
        public static IEnumerable<PartitionFieldModel> GetPartitionList(this IPanelManager manager, PanelComponentExtraFieldType extraFields)
        {
            // Blocks the calling thread until the list arrives. There is no token, so the wait
            // cannot be cancelled from here.
            return AsyncHelper.RunSync(() => manager.GetPartitionListAsync(extraFields));
        }

        /// <summary>
        /// Gets all the partitions from the system.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <returns>The list of partitions currently stored in the system.</returns>
        public static IEnumerable<PartitionFieldModel> GetPartitionList(this IPanelManager manager)
        {
            // The method group binds to the parameterless GetPartitionListAsync extension, which
            // means Standard fields and no cancellation. If another parameterless overload with
            // the same name is added, this binding can become ambiguous.
            return AsyncHelper.RunSync(manager.GetPartitionListAsync);
        }

        #endregion

        #region Zones

        /// <summary>
        /// Gets all the zones from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(this IPanelManager manager, PanelComponentExtraFieldType extraFields)
        {
            // Unfiltered zone list with the caller's fields and no cancellation.
            return manager.GetZoneListAsync(extraFields, CancellationToken.None);
        }

        /// <summary>
        /// Gets all the zones from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(this IPanelManager manager, CancellationToken cancellationToken)
        {
            // This overload is unfiltered. To filter zones by device, use the overloads that take
            // deviceAssociation.
            return manager.GetZoneListAsync(PanelComponentExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        /// Gets all the zones from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(this IPanelManager manager)
        {
            // Reaches the manager through the extraFields overload, which uses the All device
            // association.
            return manager.GetZoneListAsync(PanelComponentExtraFieldType.Standard);
        }

        /// <summary>
        /// Gets all the zones from the system.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static IEnumerable<ZoneFieldModel> GetZoneList(this IPanelManager manager, PanelComponentExtraFieldType extraFields)
        {
            // Blocks until the unfiltered zone list is complete. Every zone is returned, whatever
            // its device association.
            return AsyncHelper.RunSync(() => manager.GetZoneListAsync(extraFields));
        }

        /// <summary>
        /// Gets all the zones from the system.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static IEnumerable<ZoneFieldModel> GetZoneList(this IPanelManager manager)
        {
            // As with the partition list, this method group binds to the parameterless zone
            // overload, which uses Standard fields, All devices and no cancellation.
            return AsyncHelper.RunSync(manager.GetZoneListAsync);
        }

        /// <summary>
        /// Gets all the zones from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="deviceAssociation">The device association to filter the list by.</param>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(this IPanelManager manager, DeviceAssociationType deviceAssociation, PanelComponentExtraFieldType extraFields)
        {
            // The filtered form passes the caller's association through unchanged, so
            // DeviceAssociationType.All gives the same result as the unfiltered overloads.
            return manager.GetZoneListAsync(deviceAssociation, extraFields, CancellationToken.None);
        }

        /// <summary>
        /// Gets all the zones from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="deviceAssociation">The device association to filter the list by.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(this IPanelManager manager, DeviceAssociationType deviceAssociation, CancellationToken cancellationToken)
        {
            // Standard fields are used together with the caller's filter and token.
            return manager.GetZoneListAsync(deviceAssociation, PanelComponentExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        /// Gets all the zones from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="deviceAssociation">The device association to filter the list by.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(this IPanelManager manager, DeviceAssociationType deviceAssociation)
        {
            // Calls the manager directly with both defaults rather than going through another
            // extension.
            return manager.GetZoneListAsync(deviceAssociation, PanelComponentExtraFieldType.Standard, CancellationToken.None);
        }

        /// <summary>
        /// Gets all the zones from the system.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="deviceAssociation">The device association to filter the list by.</param>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static IEnumerable<ZoneFieldModel> GetZoneList(this IPanelManager manager, DeviceAssociationType deviceAssociation, PanelComponentExtraFieldType extraFields)
        {
            // Blocks until the filtered list completes. There is no way to cancel it.
            return AsyncHelper.RunSync(() => manager.GetZoneListAsync(deviceAssociation, extraFields));
        }

        /// <summary>
        /// Gets all the zones from the system.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="deviceAssociation">The device association to filter the list by.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public static IEnumerable<ZoneFieldModel> GetZoneList(this IPanelManager manager, DeviceAssociationType deviceAssociation)
        {
            // Resolves to the deviceAssociation-only async overload, which adds Standard fields
            // and no cancellation.
            return AsyncHelper.RunSync(() => manager.GetZoneListAsync(deviceAssociation));
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the specified component asynchronously by component id.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="componentId">The id of the component.</param>
        /// <returns>The requested component.</returns>
        public static Task<PanelComponentModel> GetComponentAsync(this IPanelManager manager, int componentId)
        {
            // No token is given, so the get cannot be cancelled.
            return manager.GetComponentAsync(componentId, CancellationToken.None);
        }

        /// <summary>
        /// Gets the specified component by component id.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="componentId">The id of the component.</param>
        /// <returns>The requested component.</returns>
        public static PanelComponentModel GetComponent(this IPanelManager manager, int componentId)
        {
            // Blocking form of the get. The call waits on a task that was started through the
            // default get handler.
            return AsyncHelper.RunSync(() => manager.GetComponentAsync(componentId));
        }

        /// <summary>
        /// Updates the specified component asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="component">The component to be updated.</param>
        /// <returns>True if update succeeds, false otherwise.</returns>
        public static Task<bool> UpdateComponentAsync(this IPanelManager manager, PanelComponentModel component)
        {
            // The component is forwarded as it is, and no token is given.
            return manager.UpdateComponentAsync(component, CancellationToken.None);
        }

        /// <summary>
        /// Updates the specified component.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="component">The component to be updated.</param>
        /// <returns>True if update succeeds, false otherwise.</returns>
        public static bool UpdateComponent(this IPanelManager manager, PanelComponentModel component)
        {
            // Blocks until the update handler produces its boolean result.
            return AsyncHelper.RunSync(() => manager.UpdateComponentAsync(component));
        }

        /// <summary>
        /// Deletes the specific component from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="componentId">The id of the component to be deleted.</param>
        /// <returns>True if deletion succeeds, false otherwise.</returns>
        public static Task<bool> DeleteComponentAsync(this IPanelManager manager, int componentId)
        {
            // No token is given, so the delete cannot be cancelled once it has started.
            return manager.DeleteComponentAsync(componentId, CancellationToken.None);
        }

        /// <summary>
        /// Deletes the specific component from the system.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="componentId">The id of the component to be deleted.</param>
        /// <returns>True if deletion succeeds, false otherwise.</returns>
        public static bool DeleteComponent(this IPanelManager manager, int componentId)
        {
            // Blocking delete by id. It waits on the async delete by id.
            return AsyncHelper.RunSync(() => manager.DeleteComponentAsync(componentId));
        }

        /// <summary>
        /// Deletes the specific component from the system asynchronously.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="component">The component to be deleted.</param>
        /// <returns>True if deletion succeeds, false otherwise.</returns>
        public static Task<bool> DeleteComponentAsync(this IPanelManager manager, IPanelComponentModel component)
        {
            // Only the component's Id is used, so the other fields of the component have no effect
            // on the delete. A null component throws NullReferenceException here, before any
            // request is made.
            return manager.DeleteComponentAsync(component.Id, CancellationToken.None);
        }

        /// <summary>
        /// Deletes the specific component from the system.
        /// </summary>
        /// <param name="manager">The <see cref="IPanelManager"/> to use for communication.</param>
        /// <param name="component">The component to be deleted.</param>
        /// <returns>True if deletion succeeds, false otherwise.</returns>
        public static bool DeleteComponent(this IPanelManager manager, IPanelComponentModel component)
        {
            // Goes through the component overload above, so it has the same null behaviour and
            // uses only the Id.
            return AsyncHelper.RunSync(() => manager.DeleteComponentAsync(component));
        }

        #endregion
    }
}
