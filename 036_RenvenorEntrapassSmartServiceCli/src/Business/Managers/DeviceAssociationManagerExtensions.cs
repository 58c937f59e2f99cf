using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Convenience overloads that supply CancellationToken.None or default extra fields, together
    /// with blocking forms built on AsyncHelper.RunSync. The blocking forms hold the calling thread
    /// until the request completes and cannot be cancelled.
    /// </summary>
    public static class DeviceAssociationManagerExtensions
    {
        /// <summary>
        ///     Gets the overview list of smart associations.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        public static Task<IEnumerable<DeviceAssociationFieldModel>> GetListAsync(this IDeviceAssociationManager manager, DeviceAssociationExtraFieldType extraFields)
        {
            return manager.GetListAsync(extraFields, CancellationToken.None);
        }

        public static IEnumerable<DeviceAssociationFieldModel> GetList(this IDeviceAssociationManager manager, DeviceAssociationExtraFieldType extraFields)
        {
            // Blocks until the list arrives; there is no way to cancel it.
            return AsyncHelper.RunSync(() => manager.GetListAsync(extraFields));
        }

        /// <summary>
        ///     Gets the overview list of smart associations.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        public static Task<IEnumerable<DeviceAssociationFieldModel>> GetListAsync(this IDeviceAssociationManager manager, CancellationToken cancellationToken)
        {
            // Uses the Standard extra fields when the caller names none.
            return manager.GetListAsync(DeviceAssociationExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        ///     Gets the overview list of smart associations.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        public static Task<IEnumerable<DeviceAssociationFieldModel>> GetListAsync(this IDeviceAssociationManager manager)
        {
            return manager.GetListAsync(DeviceAssociationExtraFieldType.Standard, CancellationToken.None);
        }

        /// <summary>
        ///     Gets the overview list of smart associations.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        public static IEnumerable<DeviceAssociationFieldModel> GetList(this IDeviceAssociationManager manager)
        {
            // Goes through the parameterless GetListAsync, so it gets Standard fields and no
            // cancellation.
            return AsyncHelper.RunSync(manager.GetListAsync);
        }


        /// <summary>
        ///     Gets the list of the device's smart associations.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        /// <param name="deviceId">The device identifier.</param>
        public static Task<IEnumerable<DeviceAssociationModel>> GetListAsync(this IDeviceAssociationManager manager, int deviceId)
        {
            return manager.GetListAsync(deviceId, CancellationToken.None);
        }

        /// <summary>
        ///     Gets the list of the device's smart associations.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        /// <param name="deviceId">The device identifier.</param>
        public static IEnumerable<DeviceAssociationModel> GetList(this IDeviceAssociationManager manager, int deviceId)
        {
            // Blocks while every group of five association fetches runs in turn, so the wait grows
            // with the number of linked associations.
            return AsyncHelper.RunSync(() => manager.GetListAsync(deviceId));
        }

        /// <summary>
        ///     Gets the device association by identifier.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        /// <param name="associationId">The association identifier.</param>
        /// <returns>The corresponding device association</returns>
        public static Task<DeviceAssociationModel> GetAsync(this IDeviceAssociationManager manager, int associationId)
        {
            return manager.GetAsync(associationId, CancellationToken.None);
        }

        /// <summary>
        ///     Gets the Device association by identifier.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        /// <param name="associationId">The association identifier.</param>
        public static DeviceAssociationModel Get(this IDeviceAssociationManager manager, int associationId)
        {
            // Blocks the caller; if the fetch fails, the failure comes out of RunSync here.
            return AsyncHelper.RunSync(() => manager.GetAsync(associationId));
        }

        /// <summary>
        ///     Retrieves a Device association by association.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        /// <param name="association">The object.</param>
        public static Task<DeviceAssociationModel> GetAsync(this IDeviceAssociationManager manager, IDeviceAssociationModel association, CancellationToken cancellationToken)
        {
            // Only association.Id is read; the other members of the passed model are ignored, and
            // a fresh model is fetched. A null association throws before any request is made.
            return manager.GetAsync(association.Id, cancellationToken);
        }

        /// <summary>
        ///     Retrieves a Device association by association.
        /// </summary>
        /// <param name="manager">The object manager.</param>
        /// <param name="association">The object.</param>
        public static Task<DeviceAssociationModel> GetAsync(this IDeviceAssociationManager manager,
            IDeviceAssociationModel association)
        {
            return manager.GetAsync(association, CancellationToken.None);
        }

        /// <summary>
        ///     Retrieves the Device association by association.
        /// </summary>
        /// <param name="manager">The association manager.</param>
        /// <param name="association">The Device association.</param>
        /// <returns>The Device association if found; else <see langword="null" />.</returns>
        public static DeviceAssociationModel Get(this IDeviceAssociationManager manager, IDeviceAssociationModel association)
        {
            // Returns a new model fetched by Id; the model that was passed in is not updated.
            return AsyncHelper.RunSync(() => manager.GetAsync(association));
        }

        /// <summary>
        ///     Adds the specified device association.
        /// </summary>
        /// <param name="manager">The IDeviceAssociation manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <returns>Task which passes true if success; else false.</returns>
        public static Task<bool> AddAsync(this IDeviceAssociationManager manager, DeviceAssociationModel deviceAssociation)
        {
            // Adds the association without touching members' commissioning state; use the manager
            // overload that takes a device dictionary to get that.
            return manager.AddAsync(deviceAssociation, CancellationToken.None);
        }

        /// <summary>
        ///     Adds the specified device association.
        /// </summary>
        /// <param name="manager">The IDeviceAssociation manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <returns><see langword="true" /> if success; else <see langword="false" />.</returns>
        public static bool Add(this IDeviceAssociationManager manager, DeviceAssociationModel deviceAssociation)
        {
            // Blocks until the add finishes and returns the handler's result.
            return AsyncHelper.RunSync(() => manager.AddAsync(deviceAssociation));
        }

        /// <summary>
        ///     Updates the specified device association.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <returns>Task which passes true if success; else false.</returns>
        public static Task<bool> UpdateAsync(this IDeviceAssociationManager manager, DeviceAssociationModel deviceAssociation)
        {
            // Sends the model as it stands; its ItemIds is not reset from any device list here.
            return manager.UpdateAsync(deviceAssociation, CancellationToken.None);
        }

        /// <summary>
        ///     Updates the specified device association.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <returns><see langword="true" /> if success; else <see langword="false" />.</returns>
        public static bool Update(this IDeviceAssociationManager manager, DeviceAssociationModel deviceAssociation)
        {
            // Blocks until the update finishes and returns the handler's result.
            return AsyncHelper.RunSync(() => manager.UpdateAsync(deviceAssociation));
        }

        /// <summary>
        ///     Deletes the specified device association identifier.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociationId">The device association identifier.</param>
        /// <returns>Task which passes <see langword="true" /> if success; else <see langword="false" />.</returns>
        public static Task<bool> DeleteAsync(this IDeviceAssociationManager manager, int deviceAssociationId)
        {
            return manager.DeleteAsync(deviceAssociationId, CancellationToken.None);
        }

        /// <summary>
        ///     Deletes the specified device association identifier.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociationId">The device association identifier.</param>
        /// <returns><see langword="true" /> if success; else <see langword="false" />.</returns>
        public static bool Delete(this IDeviceAssociationManager manager, int deviceAssociationId)
        {
            // Blocks until the delete finishes and returns the handler's result.
            return AsyncHelper.RunSync(() => manager.DeleteAsync(deviceAssociationId));
        }

        /// <summary>
        ///     Deletes the specified device association.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <returns>Task which passes <see langword="true" /> if success; else <see langword="false" />.</returns>
        public static Task<bool> DeleteAsync(this IDeviceAssociationManager manager, IDeviceAssociationModel deviceAssociation, CancellationToken cancellationToken)
        {
            // Only deviceAssociation.Id is used; a null model throws before any request.
            return manager.DeleteAsync(deviceAssociation.Id, cancellationToken);
        }

        /// <summary>
        ///     Deletes the specified device association.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <returns>Task which passes <see langword="true" /> if success; else <see langword="false" />.</returns>
        public static Task<bool> DeleteAsync(this IDeviceAssociationManager manager, IDeviceAssociationModel deviceAssociation)
        {
            return manager.DeleteAsync(deviceAssociation, CancellationToken.None);
        }

        /// <summary>
        ///     Deletes the specified device association.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="model">The device association.</param>
        /// <returns><see langword="true" /> if success; else <see langword="false" />.</returns>
        public static bool Delete(this IDeviceAssociationManager manager, IDeviceAssociationModel model)
        {
            // Blocks; deletes by the Id of the model passed in.
            return AsyncHelper.RunSync(() => manager.DeleteAsync(model));
        }



        /// <summary>
        ///     Add device to the device association used for smart association
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="id">The device association id.</param>
        /// <param name="itemId">The device id to add.</param>
        /// <returns>Task wich pass true if success false else.</returns>
        public static Task<bool> AddItemAsync(this IDeviceAssociationManager manager, int id, int itemId)
        {
            // id is the association and itemId is the device; swapping them still compiles, since
            // both are int.
            return manager.AddItemAsync(id, itemId, CancellationToken.None);
        }

        /// <summary>
        ///     Add device to the device association used for smart association
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="id">The device association id.</param>
        /// <param name="itemId">The device id to add.</param>
        /// <returns>True if success false else.</returns>
        public static bool AddItem(this IDeviceAssociationManager manager, int id, int itemId)
        {
            // Blocks until the member is added.
            return AsyncHelper.RunSync(() => manager.AddItemAsync(id, itemId));
        }

        /// <summary>
        ///     Add device to the device association used for smart association.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <param name="itemId">The device id to add.</param>
        /// <returns>Task wich pass true if success false else.</returns>
        public static Task<bool> AddItemAsync(this IDeviceAssociationManager manager, IDeviceAssociationModel deviceAssociation, int itemId, CancellationToken cancellationToken)
        {
            // Only deviceAssociation.Id is read, so the model's own ItemIds is not changed by this
            // call.
            return manager.AddItemAsync(deviceAssociation.Id, itemId, cancellationToken);
        }

        /// <summary>
        ///     Add device to the device association used for smart association
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <param name="itemId">The device id to add.</param>
        /// <returns>Task wich pass true if success false else.</returns>
        public static Task<bool> AddItemAsync(this IDeviceAssociationManager manager, IDeviceAssociationModel deviceAssociation, int itemId)
        {
            return manager.AddItemAsync(deviceAssociation, itemId, CancellationToken.None);
        }

        /// <summary>
        ///     Add device to the device association used for smart association
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <param name="itemId">The device id to add.</param>
        /// <returns>True if success false else.</returns>
        public static bool AddItem(this IDeviceAssociationManager manager, IDeviceAssociationModel deviceAssociation, int itemId)
        {
            // Blocks; the passed model's member list stays as it was even when the add succeeds.
            return AsyncHelper.RunSync(() => manager.AddItemAsync(deviceAssociation, itemId));
        }

        /// <summary>
        ///     Remove device drom device association used for smart association.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="id">The device association id.</param>
        /// <param name="itemId">The device id to remove.</param>
        /// <returns>Task which passes true if success; else false.</returns>
        public static Task<bool> RemoveItemAsync(this IDeviceAssociationManager manager, int id, int itemId)
        {
            // id is the association and itemId is the device; both are int, so swapping them is
            // not caught when compiling.
            return manager.RemoveItemAsync(id, itemId, CancellationToken.None);
        }

        /// <summary>
        ///     Remove device drom device association used for smart association
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="id">The device association id.</param>
        /// <param name="itemId">The device id to remove.</param>
        /// <returns><see langword="true" /> if success; else <see langword="false" />.</returns>
        public static bool RemoveItem(this IDeviceAssociationManager manager, int id, int itemId)
        {
            // Blocks until the member is removed.
            return AsyncHelper.RunSync(() => manager.RemoveItemAsync(id, itemId));
        }

        /// <summary>
        ///     Remove the device from the device association used for smart association.
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <param name="itemId">The device id to remove.</param>
        /// <returns>Task which passes true if success; else false.</returns>
        public static Task<bool> RemoveItemAsync(this IDeviceAssociationManager manager, IDeviceAssociationModel deviceAssociation, int itemId, CancellationToken cancellationToken)
        {
            // Only deviceAssociation.Id is read; the model's ItemIds still lists the device
            // afterwards.
            return manager.RemoveItemAsync(deviceAssociation.Id, itemId, cancellationToken);
        }


        /// <summary>
        ///     Remove the device from the device association used for smart association
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <param name="itemId">The device id to remove.</param>
        /// <returns>Task which passes true if success; else false.</returns>
        public static Task<bool> RemoveItemAsync(this IDeviceAssociationManager manager, IDeviceAssociationModel deviceAssociation, int itemId)
        {
            return manager.RemoveItemAsync(deviceAssociation, itemId, CancellationToken.None);
        }

        /// <summary>
        ///     Remove the device from the device association used for smart association
        /// </summary>
        /// <param name="manager">The device association manager.</param>
        /// <param name="deviceAssociation">The device association.</param>
        /// <param name="itemId">The device id to remove.</param>
        /// <returns><see langword="true" /> if success; else <see langword="false" />.</returns>
        public static bool RemoveItem(this IDeviceAssociationManager manager, IDeviceAssociationModel deviceAssociation, int itemId)
        {
            // Blocks; the passed model is left unchanged whatever the result.
            return AsyncHelper.RunSync(() => manager.RemoveItemAsync(deviceAssociation, itemId));
        }
    }
}
