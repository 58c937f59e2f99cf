/*
 * Sends intrusion-panel commands in the same pattern as the other services. Each method builds one
 * command query, runs it through the inherited CommandHandler with the caller's cancellation token
 * and, for reads, maps the DTO into a model. Two reads work differently:
 * GetPanelComponentListAsync and GetPanelComponentAsync reshape the returned rows with
 * ToDictionary() and hand each item to PanelComponentModelsMap.ToKindModel instead of Map. Updates
 * and actions send ids and values as invariant-culture text and return the handler's bool. The
 * keypad program reads pass raw bytes straight back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Intrusion panels and their components (partitions, zones, virtual keypads), the commands on
    /// them and the virtual keypad programs.
    /// </summary>
    public class PanelService : ServiceBase, IPanelService
    {
        /// <summary>
        /// Only hands the session to the base class, which supplies the CommandHandler and Map used
        /// below.
        /// </summary>
        public PanelService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Partitions, virtual keypads and zones each come from a dedicated query that takes no
        /// arguments.
        /// </summary>
        public async Task<IEnumerable<PartitionFieldModel>> GetPartitionListAsync(PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<PartitionFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetPanelPartitionsCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<VirtualKeypadFieldModel>> GetVirtualKeypadListAsync(PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<VirtualKeypadFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetPanelVirtualKeypadsCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ZoneFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetPanelZonesCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The zones, as members of device associations or not.
        /// </summary>
        public async Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(DeviceAssociationType deviceAssociation, PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
        {
            // This overload goes through the generic list query instead. That lets it put the zone
            // sub-component, the device-association filter and the extra fields on ListOptions.
            var options = new ListOptions(ComponentType.PanelComponent) { SubComponent = SubComponentType.Zone, DeviceAssociation = deviceAssociation, ExtraFields = extraFields.ToStringArray() };
            return Map<IEnumerable<ZoneFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(options), cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// Every panel component, or with options those of its owner.
        /// </summary>
        public async Task<IEnumerable<PanelComponentFieldModel>> GetPanelComponentListAsync(PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, PanelComponentOptions options = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Without options, every panel component is listed. With options, the owner-aware
            // ListOwnerOptions is built, carrying the owner id, IncludeUndefined and
            // DeviceAssociation.
            ListOptions listOptions = options == null
                ? new ListOptions(ComponentType.PanelComponent)
                : new ListOwnerOptions(ComponentType.PanelComponent, options.OwnerId) { IncludeUndefined = options.IncludeUndefined, DeviceAssociation = options.DeviceAssociation };
            // Set after the choice so that both kinds of options carry the extra fields.
            listOptions.ExtraFields = extraFields.ToStringArray();
            // The pattern match picks the owner query whenever owner options were built. The cast
            // on the first branch gives the conditional expression the shared ICommandQuery type
            // that the handler call needs.
            ICommandQuery<ArrayOfSmartLinkDataRowDto> query = listOptions is ListOwnerOptions ownerOptions ? (ICommandQuery<ArrayOfSmartLinkDataRowDto>)new GetListOwnerCommandQuery(ownerOptions) : new GetListCommandQuery(listOptions);
            // ToDictionary() reshapes the returned rows, and each item it yields is handed to
            // PanelComponentModelsMap.ToKindModel. ToList runs that conversion now, so enumerating
            // the returned list does not repeat it.
            return (await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false)).ToDictionary().Select(PanelComponentModelsMap.ToKindModel).ToList();
        }

        /// <summary>
        /// Returns the full component model, whereas GetPanelComponentAsync below returns only its
        /// list row.
        /// </summary>
        public async Task<PanelComponentModel> GetComponentAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<PanelComponentModel>(await CommandHandler.ExecuteGetAsync(new GetPanelComponentCommandQuery(componentId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The list row of one panel component; null when there is none.
        /// </summary>
        public async Task<PanelComponentFieldModel> GetPanelComponentAsync(int panelComponentId, PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
        {
            // FieldId narrows the generic list to the one component. FirstOrDefault gives null
            // when no row comes back and takes the first if several do.
            var options = new ListOptions(ComponentType.PanelComponent) { FieldId = panelComponentId, ExtraFields = extraFields.ToStringArray() };
            return (await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(options), cancellationToken).ConfigureAwait(false)).ToDictionary().Select(PanelComponentModelsMap.ToKindModel).FirstOrDefault();
        }

        /// <summary>
        /// Panels use the generic list with ComponentType.Panel and their own PanelExtraFieldType
        /// flags.
        /// </summary>
        public async Task<IEnumerable<PanelFieldModel>> GetListAsync(PanelExtraFieldType extraFields = PanelExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<PanelFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Panel) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Lists the children of one owner through a dedicated query and Map. It adds none of the
        /// extra fields or filters that GetPanelComponentListAsync with options can add.
        /// </summary>
        public async Task<IEnumerable<PanelComponentFieldModel>> GetPanelComponentListOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<PanelComponentFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetPanelComponentsByOwnerCommandQuery(ownerId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Runs as an update, not a read. The action value is sent to the component, both numbers
        /// as invariant text, and the handler's bool is returned.
        /// </summary>
        public async Task<bool> GetActionComponentAsync(int panelComponentId, int actionValue, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new ExecuteActionPanelComponentCommandQuery(panelComponentId.ToStringInvariant(), actionValue.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The component's own Id picks the record to update, so it must be set, as
        /// GetComponentAsync leaves it.
        /// </summary>
        public async Task<bool> UpdateComponentAsync(PanelComponentModel component, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdatePanelComponentCommandQuery(component.Id.ToStringInvariant(), Map<PanelComponentDto>(component)), cancellationToken).ConfigureAwait(false);

        public Task<bool> DeleteComponentAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeletePanelComponentCommandQuery(componentId), cancellationToken);

        /// <summary>
        /// The three keypad program reads differ only in the name string given to the query. The
        /// handler's bytes are passed back with no mapping.
        /// </summary>
        public Task<byte[]> GetVirtualKeypadDllAsync(CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteGetAsync(new GetDllVirtualKeypadCommandQuery("VirtualKeypad"), cancellationToken);

        public Task<byte[]> GetVirtualKeypadComDllAsync(CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteGetAsync(new GetDllVirtualKeypadCommandQuery("VirtualKeypadCom"), cancellationToken);

        public Task<byte[]> GetVirtualKeypadExeComDllAsync(CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteGetAsync(new GetDllVirtualKeypadCommandQuery("VirtualKeypadExeCom"), cancellationToken);

        /// <summary>
        /// Maps the operations returned for the components under parentId into OperationInfoModel.
        /// </summary>
        public async Task<IEnumerable<OperationInfoModel>> GetOperationsPanelComponentByOwnerAsync(int parentId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<OperationInfoModel>>(await CommandHandler.ExecuteGetAsync(new GetOperationsPanelComponentByOwnerCommandQuery(parentId), cancellationToken).ConfigureAwait(false));
    }
}
