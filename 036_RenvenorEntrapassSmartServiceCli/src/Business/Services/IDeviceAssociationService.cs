/*
 * Declares reading and changing device associations. It offers a list of field models with
 * selectable extra fields, the associations of one device as full models, single reads by id, and
 * add, update and delete that each report a bool. AddAsync and UpdateAsync each have an overload
 * that also takes a dictionary from int keys to CommissioningStates. Single items can be added to
 * or removed from an association by id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IDeviceAssociationService
    {
        Task<IEnumerable<DeviceAssociationFieldModel>> GetListAsync(
            DeviceAssociationExtraFieldType extraFields = DeviceAssociationExtraFieldType.Standard,
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Unlike the parameterless list, this returns full DeviceAssociationModel objects and
        /// offers no extraFields choice. A literal 0 also lands here, since an exact int match
        /// beats conversion to the enum.
        /// </summary>
        Task<IEnumerable<DeviceAssociationModel>> GetListAsync(int deviceId,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<DeviceAssociationModel> GetAsync(int id, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> AddAsync(DeviceAssociationModel deviceAssociation, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The extra dictionary maps int keys to CommissioningStates values and is passed alongside
        /// the association in the same call.
        /// </summary>
        Task<bool> AddAsync(DeviceAssociationModel deviceAssociation,
            IDictionary<int, CommissioningStates> devices, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// id identifies the association and itemId the entry; RemoveItemAsync takes the same pair.
        /// </summary>
        Task<bool> AddItemAsync(int id, int itemId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(DeviceAssociationModel deviceAssociation, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(DeviceAssociationModel deviceAssociation,
            IDictionary<int, CommissioningStates> devices, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteAsync(int id, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> RemoveItemAsync(int id, int itemId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
