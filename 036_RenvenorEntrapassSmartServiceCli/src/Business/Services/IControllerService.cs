/*
 * Declares controller operations. These are filtered lists, single reads with hierarchy and door
 * exit reader data, lookups keyed by KTTypes for properties and reader drivers, a firmware listing
 * with firmware updates, and create, update and delete. Ktes records get the same three
 * operations, and there are soft and hard resets. Every call is asynchronous and takes an optional
 * cancellation token, and every add, update, delete, firmware update and reset method returns
 * Task<bool>.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IControllerService
    {

        Task<IEnumerable<ControllerFieldModel>> GetListAsync(ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard,
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// As with the connection lists, an int first argument picks this overload, which takes a
        /// connection id. That holds even for a literal 0, which C# could also convert to
        /// ControllerExtraFieldType.
        /// </summary>
        Task<IEnumerable<ControllerFieldModel>> GetListAsync(int connectionId,
            ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard,
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Positional arguments come in the order ownerId, includeUndefined, extraFields,
        /// associateGroup, and both flags default to false. A call that supplies only extraFields
        /// after ownerId must therefore name the argument or pass an explicit false before it, or
        /// it will not compile.
        /// </summary>
        Task<IEnumerable<ControllerFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false,
            ControllerExtraFieldType extraFields = ControllerExtraFieldType.Standard, 
            bool associateGroup = false,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<ControllerModel> GetAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns a collection of HierarchyModel entries for one controller id.
        /// </summary>
        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The only input is a KTTypes value, so the properties depend on the controller type
        /// rather than on any one controller.
        /// </summary>
        Task<ControllerPropertiesModel> GetPropertiesAsync(KTTypes ktType, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<FirmwareModel>> GetFirmwareAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Like GetPropertiesAsync, this is selected by controller type and not by controller id.
        /// </summary>
        Task<IEnumerable<ReaderDriverModel>> GetReaderDriversAsync(KTTypes ktType, 
            CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<DoorExitReaderInfoModel>> GetDoorExitReaderInfosAsync(int controllerId, 
            CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> AddAsync(ControllerModel controller, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(ControllerModel controller, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes only the controller id and no firmware argument, so the implementation decides
        /// which firmware is applied.
        /// </summary>
        Task<bool> UpdateFirmwareAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Ktes records have their own get, add, update and delete, keyed by ktesId and separate
        /// from the controller methods above.
        /// </summary>
        Task<KtesModel> GetKtesAsync(int ktesId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> AddKtesAsync(KtesModel ktes, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateKtesAsync(KtesModel ktes, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> DeleteKtesAsync(int ktesId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Soft and hard reset both take just the controller id, and each reports its outcome as a
        /// bool.
        /// </summary>
        Task<bool> SoftResetAsync(int controllerId,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> HardResetAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Like UpdateFirmwareAsync, this takes nothing beyond the controller id.
        /// </summary>
        Task<bool> UpdateModuleFirmwareAsync(int controllerId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
