/*
 * Declares the asynchronous contract for panel components: listing partitions and zones with extra
 * fields, and reading, updating and deleting a single component by id. Every member takes a
 * CancellationToken last.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
    using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;

    public interface IPanelManager
    {
        Task<IEnumerable<PartitionFieldModel>> GetPartitionListAsync(PanelComponentExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(PanelComponentExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Zone list overload that also takes a DeviceAssociationType, a type from the
        /// Options.Generic namespace rather than the panel models.
        /// </summary>
        Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(DeviceAssociationType deviceAssociation, PanelComponentExtraFieldType extraFields, CancellationToken cancellationToken);

        /// <summary>
        /// Partitions and zones are listed as separate field models, but single reads and writes go
        /// through one PanelComponentModel keyed by componentId.
        /// </summary>
        Task<PanelComponentModel> GetComponentAsync(int componentId, CancellationToken cancellationToken);

        Task<bool> UpdateComponentAsync(PanelComponentModel component, CancellationToken cancellationToken);

        Task<bool> DeleteComponentAsync(int componentId, CancellationToken cancellationToken);
    }
}
