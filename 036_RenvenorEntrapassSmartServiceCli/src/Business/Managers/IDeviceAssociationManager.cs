/*
 * Declares the asynchronous contract for device associations: listing them with extra fields or by
 * device, CRUD by id, and adding or removing single items. Add and update each have an overload
 * that also passes per-device commissioning states. Every member returns a Task and takes a
 * CancellationToken last.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations;

    public interface IDeviceAssociationManager
    {
        Task<IEnumerable<DeviceAssociationFieldModel>> GetListAsync(
            DeviceAssociationExtraFieldType extraFields,
            CancellationToken cancellationToken);

        /// <summary>
        /// Filtering by deviceId returns full DeviceAssociationModel objects, while the overload
        /// above returns field models chosen by extraFields.
        /// </summary>
        Task<IEnumerable<DeviceAssociationModel>> GetListAsync(int deviceId, CancellationToken cancellationToken);

        Task<DeviceAssociationModel> GetAsync(int associationId, CancellationToken cancellationToken);

        Task<bool> AddAsync(DeviceAssociationModel deviceAssociation, CancellationToken cancellationToken);

        /// <summary>
        /// The devices dictionary maps an int key to a CommissioningStateType; since dictionary
        /// keys are unique, each key carries exactly one state.
        /// </summary>
        Task<bool> AddAsync(
            DeviceAssociationModel deviceAssociation,
            IDictionary<int, CommissioningStateType> devices,
            CancellationToken cancellationToken);

        Task<bool> UpdateAsync(DeviceAssociationModel deviceAssociation, CancellationToken cancellationToken);

        /// <summary>
        /// Update overload that carries the same int-to-CommissioningStateType map as the matching
        /// add overload.
        /// </summary>
        Task<bool> UpdateAsync(
            DeviceAssociationModel deviceAssociation,
            IDictionary<int, CommissioningStateType> devices,
            CancellationToken cancellationToken);

        Task<bool> DeleteAsync(int deviceAssociationId, CancellationToken cancellationToken);

        /// <summary>
        /// Adds or removes one item by its id on an association given by id, without sending the
        /// whole model.
        /// </summary>
        Task<bool> AddItemAsync(int deviceAssociationId, int itemId, CancellationToken cancellationToken);

        Task<bool> RemoveItemAsync(int deviceAssociationId, int itemId, CancellationToken cancellationToken);
    }
}
