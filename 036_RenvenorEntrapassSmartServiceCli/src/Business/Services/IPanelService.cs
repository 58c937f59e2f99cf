using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Used to manage panel related calls made to the SmartService.
    /// </summary>
    public interface IPanelService
    {
        /// <summary>
        /// Retrieves a list of partitions from the server
        /// </summary>
        Task<IEnumerable<PartitionFieldModel>> GetPartitionListAsync(PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get's a list of <see cref="VirtualKeypadFieldModel"/>
        /// </summary>
        Task<IEnumerable<VirtualKeypadFieldModel>> GetVirtualKeypadListAsync(PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a list of zones from the server
        /// </summary>
        Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a list of zones from the server
        /// </summary>
        Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(DeviceAssociationType deviceAssociation, PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves a list of <see cref="PanelComponentModel"/>
        /// </summary>
        Task<IEnumerable<PanelComponentFieldModel>> GetPanelComponentListAsync(PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, PanelComponentOptions options = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves a specified <see cref="PanelComponentModel"/> from the server
        /// </summary>
        Task<PanelComponentModel> GetComponentAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves a specified <see cref="PanelComponentModel"/> from the server
        /// </summary>
        Task<PanelComponentFieldModel> GetPanelComponentAsync(int panelComponentId, PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves a list of <see cref="PanelModel"/>
        /// </summary>
        Task<IEnumerable<PanelFieldModel>> GetListAsync(PanelExtraFieldType extraFields = PanelExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves a list of <see cref="PanelComponentModel"/>
        /// </summary>
        Task<IEnumerable<PanelComponentFieldModel>> GetPanelComponentListOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves an action for a given panel component
        /// </summary>
        Task<bool> GetActionComponentAsync(int panelComponentId, int actionValue, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Performs a panel/component update action on the server.
        /// </summary>
        Task<bool> UpdateComponentAsync(PanelComponentModel component, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Performs a panel/component delete action on the server
        /// </summary>
        Task<bool> DeleteComponentAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets a panel's virtual keypad dll
        /// </summary>
        Task<byte[]> GetVirtualKeypadDllAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Gets the virtual keypad COM DLL
        /// </summary>
        Task<byte[]> GetVirtualKeypadComDllAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Gets the virtual keypad COM DLL
        /// </summary>
        Task<byte[]> GetVirtualKeypadExeComDllAsync(CancellationToken cancellationToken = default(CancellationToken));


        /// <summary>
        /// Retrieves the operations available for the panel components that belong to a given
        /// owner. The owner is passed as parentId, while the sibling
        /// GetPanelComponentListOwnerAsync calls the same kind of value ownerId. Like the other
        /// calls, it runs asynchronously and stops when the cancellation token is signalled.
        /// </summary>
        Task<IEnumerable<OperationInfoModel>> GetOperationsPanelComponentByOwnerAsync(int parentId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
