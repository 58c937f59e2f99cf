/*
 * Gives callers of IDeviceAssociationService shortcut overloads for listing, fetching, adding,
 * updating and deleting device associations, and for adding or removing items on them.
 * Asynchronous shortcuts fill in defaults, such as DeviceAssociationExtraFieldType.Standard and a
 * default CancellationToken, before handing the call to a GetListAsync overload. Synchronous ones
 * wrap an asynchronous call in AsyncHelper.RunSync and return its result directly, so they hand
 * back values rather than tasks. None of the synchronous wrappers accepts a token, so they cannot
 * be cancelled from outside.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations;
    using Renvenor.Entrapass.SmartService.Client.Business.Services;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    public static class DeviceAssociationServiceExtensions
    {
        /// <summary>
        /// Returns field models for every association; extraFields defaults to Standard, and the
        /// call runs through AsyncHelper.RunSync with a default token.
        /// </summary>
        public static IEnumerable<DeviceAssociationFieldModel> GetList(
            this IDeviceAssociationService service,
            DeviceAssociationExtraFieldType extraFields = DeviceAssociationExtraFieldType.Standard) =>
            AsyncHelper.RunSync(() => service.GetListAsync(extraFields, default(CancellationToken)));

        /// <summary>
        /// Lets an async caller pass only a token, filling in the Standard field type.
        /// </summary>
        public static Task<IEnumerable<DeviceAssociationFieldModel>> GetListAsync(
            this IDeviceAssociationService service,
            CancellationToken cancellationToken = default) => service.GetListAsync(DeviceAssociationExtraFieldType.Standard, cancellationToken);

        /// <summary>
        /// Needs neither argument: both Standard and a default token are supplied.
        /// </summary>
        public static Task<IEnumerable<DeviceAssociationFieldModel>> GetListAsync(
            this IDeviceAssociationService service) => service.GetListAsync(DeviceAssociationExtraFieldType.Standard, default(CancellationToken));

        /// <summary>
        /// Overload keyed by device id, returning full association models instead of field models.
        /// </summary>
        public static IEnumerable<DeviceAssociationModel> GetList(this IDeviceAssociationService service, int deviceId) => AsyncHelper.RunSync(() => service.GetListAsync(deviceId, default(CancellationToken)));

        /// <summary>
        /// Fetches one association by its own id, not by device id.
        /// </summary>
        public static DeviceAssociationModel Get(this IDeviceAssociationService service, int associationId) => AsyncHelper.RunSync(() => service.GetAsync(associationId, default(CancellationToken)));

        /// <summary>
        /// Passes the model on to GetAsync with no token argument, so whatever default that
        /// overload takes applies.
        /// </summary>
        public static Task<DeviceAssociationModel> GetAsync(
            this IDeviceAssociationService service,
            IDeviceAssociationModel association) => service.GetAsync(association);

        public static DeviceAssociationModel Get(
            this IDeviceAssociationService service,
            IDeviceAssociationModel association) => AsyncHelper.RunSync(() => service.GetAsync(association));
        /// <summary>
        /// Returns the bool produced by AddAsync.
        /// </summary>
        public static bool Add(
            this IDeviceAssociationService service, DeviceAssociationModel deviceAssociation) =>
            AsyncHelper.RunSync(() => service.AddAsync(deviceAssociation, default(CancellationToken)));
        /// <summary>
        /// Adds an item to the association whose id is given, returning AddItemAsync's bool.
        /// </summary>
        public static bool AddItem(this IDeviceAssociationService service, int id, int itemId)
        {
            return AsyncHelper.RunSync<bool>(() => service.AddItemAsync(id, itemId, default(CancellationToken)));
        }


        /// <summary>
        /// Model-based counterpart of the id-based AddItem above, handing the model and item id on
        /// unchanged.
        /// </summary>
        public static Task<bool> AddItemAsync(this IDeviceAssociationService service, IDeviceAssociationModel deviceAssociation, int itemId) => service.AddItemAsync(deviceAssociation, itemId);

        public static bool AddItem(this IDeviceAssociationService service, IDeviceAssociationModel deviceAssociation, int itemId) => AsyncHelper.RunSync(() => service.AddItemAsync(deviceAssociation, itemId));

        /// <summary>
        /// Returns the bool produced by UpdateAsync.
        /// </summary>
        public static bool Update(
            this IDeviceAssociationService service, DeviceAssociationModel deviceAssociation) =>
            AsyncHelper.RunSync(() => service.UpdateAsync(deviceAssociation, default(CancellationToken)));

        /// <summary>
        /// Deletes by association id.
        /// </summary>
        public static bool Delete(
            this IDeviceAssociationService service, int deviceAssociationId) => AsyncHelper.RunSync(() => service.DeleteAsync(deviceAssociationId, default(CancellationToken)));

        /// <summary>
        /// Model-based delete, passed on with no token argument.
        /// </summary>
        public static Task<bool> DeleteAsync(
            this IDeviceAssociationService service,
            IDeviceAssociationModel deviceAssociation) => service.DeleteAsync(deviceAssociation);

        public static bool Delete(        
            this IDeviceAssociationService service,
            IDeviceAssociationModel model) => AsyncHelper.RunSync(() => service.DeleteAsync(model));


        /// <summary>
        /// Reverse of AddItem: detaches itemId from the association with the given id.
        /// </summary>
        public static bool RemoveItem(this IDeviceAssociationService service, int id, int itemId) => AsyncHelper.RunSync(() => service.RemoveItemAsync(id, itemId, default(CancellationToken)));

        public static Task<bool> RemoveItemAsync(this IDeviceAssociationService service, IDeviceAssociationModel deviceAssociation, int itemId) => service.RemoveItemAsync(deviceAssociation, itemId);

        /// <summary>
        /// Synchronous form of the model-based RemoveItemAsync, returning its bool.
        /// </summary>
        public static bool RemoveItem(this IDeviceAssociationService service, IDeviceAssociationModel deviceAssociation, int itemId) => AsyncHelper.RunSync(() => service.RemoveItemAsync(deviceAssociation, itemId));
    }
}
