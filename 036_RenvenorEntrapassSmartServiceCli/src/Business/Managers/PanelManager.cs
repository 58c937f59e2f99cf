using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Provides helper methods to work with panels.
    /// </summary>
    public class PanelManager : IPanelManager
    {
        #region Fields

        private readonly ISmartService smartService;
        private readonly IPanelService panelService;
        private readonly IGenericService genericService;
        private readonly CommandHandler commandHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="PanelManager"/> class
        /// with the default <see cref="IPanelService"/> and <see cref="IGenericService"/>.
        /// </summary>
        /// <param name="smartService">The <see cref="ISmartService"/> to use for communication.</param>
        public PanelManager(ISmartService smartService)
            : this(smartService, PanelService.Current, GenericService.Current)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PanelManager"/> class
        /// with the specified <see cref="IPanelService"/> and <see cref="IGenericService"/>.
        /// </summary>
        /// <param name="smartService">The <see cref="ISmartService"/> to use for communication.</param>
        /// <param name="panelService">The <see cref="IPanelService"/> to use for panel operations.</param>
        /// <param name="genericService">The <see cref="IGenericService"/> to use for listing operations.</param>
        public PanelManager(ISmartService smartService, IPanelService panelService, IGenericService genericService)
        {
            // None of the three dependencies is checked for null here, so a null value only fails
            // later, when a method first uses it.
            this.smartService = smartService;
            this.panelService = panelService;
            this.genericService = genericService;
            // The command handler is built from the same smart service that is passed to every
            // service call. This keeps each request and its handling on one connection.
            commandHandler = new CommandHandler(this.smartService);
        }

        #endregion

        #region Methods (Lists)

        /// <summary>
        /// Gets all the partitions from the system asynchronously.
        /// </summary>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>The list of partitions currently stored in the system.</returns>
        public Task<IEnumerable<PartitionFieldModel>> GetPartitionListAsync(PanelComponentExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // Partitions are always listed with no device association filter. Unlike zones, there
            // is no overload that takes a filter.
            return GetPanelComponentListAsync<PartitionFieldModel>(SubComponentType.Partition, DeviceAssociationType.All, extraFields, cancellationToken);
        }

        /// <summary>
        /// Gets all the zones from the system asynchronously.
        /// </summary>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(PanelComponentExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // This overload is the zone list with the All association, so it matches the filtered
            // overload called with DeviceAssociationType.All.
            return GetPanelComponentListAsync<ZoneFieldModel>(SubComponentType.Zone, DeviceAssociationType.All, extraFields, cancellationToken);
        }

        /// <summary>
        /// Gets all the zones from the system asynchronously.
        /// </summary>
        /// <param name="deviceAssociation">The device association to filter the list by.</param>
        /// <param name="extraFields">The extra fields to include with each component.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>The list of zones currently stored in the system.</returns>
        public Task<IEnumerable<ZoneFieldModel>> GetZoneListAsync(DeviceAssociationType deviceAssociation, PanelComponentExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            return GetPanelComponentListAsync<ZoneFieldModel>(SubComponentType.Zone, deviceAssociation, extraFields, cancellationToken);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the specified component asynchronously by component id.
        /// </summary>
        /// <param name="componentId">The id of the component.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>The requested component.</returns>
        public Task<PanelComponentModel> GetComponentAsync(int componentId, CancellationToken cancellationToken)
        {
            // Single-component gets use the default get handler, while update and delete below use
            // their own default handlers. The lambda takes the token the handler supplies, so it
            // must not capture cancellationToken directly.
            return commandHandler.GetDefaultGetCommandHandler(ct => panelService.GetComponentAsync(smartService, componentId, ct))
                .ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Updates the specified component asynchronously.
        /// </summary>
        /// <param name="component">The component to be updated.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>True if update succeeds, false otherwise.</returns>
        public Task<bool> UpdateComponentAsync(PanelComponentModel component, CancellationToken cancellationToken)
        {
            // The component is captured by the lambda and sent as it is. If the caller changes it
            // before the task runs, the changed state may be what gets sent.
            return commandHandler.GetDefaultUpdateCommandHandler(ct => panelService.UpdateComponentAsync(smartService, component, ct))
                .ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Deletes the specific component from the system asynchronously.
        /// </summary>
        /// <param name="componentId">The id of the component to be deleted.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to signal the request to cancel the operation.</param>
        /// <returns>True if deletion succeeds, false otherwise.</returns>
        public Task<bool> DeleteComponentAsync(int componentId, CancellationToken cancellationToken)
        {
            // The result is the boolean produced by the default delete handler, so any mapping of
            // server failure to false happens inside that handler.
            return commandHandler.GetDefaultDeleteCommandHandler(ct => panelService.DeleteComponentAsync(smartService, componentId, ct))
                .ExecuteAsync(cancellationToken);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Shared path for all list methods. TPanelComponentFieldModel must have a parameterless
        /// constructor because the map builds a fresh model for each item in the list.
        /// </summary>
        private async Task<IEnumerable<TPanelComponentFieldModel>> GetPanelComponentListAsync<TPanelComponentFieldModel>(SubComponentType subComponent, DeviceAssociationType deviceAssociation, PanelComponentExtraFieldType extraFields, CancellationToken cancellationToken)
            where TPanelComponentFieldModel : IPanelComponentFieldModel, new()
        {
            // Every list request asks for the panel component type and narrows it by
            // sub-component. The extra fields flags are turned into strings here, so the options
            // only ever carry the string form.
            var options = new ListOptions(ComponentType.PanelComponent)
            {
                ExtraFields = extraFields.ToStringArray(),
                SubComponent = subComponent,
                DeviceAssociation = deviceAssociation
            };
            // The list call goes through the same default get command handler as single gets, so
            // it gets the same execution behaviour, and the token is passed through the handler to
            // the service. ConfigureAwait(false) lets the continuation run off the caller's
            // context, which matters when the blocking wrappers wait on this task.
            var list = await commandHandler.GetDefaultGetCommandHandler(ct => genericService.GetListAsync(smartService, options, ct))
                .ExecuteAsync(cancellationToken)
                .ConfigureAwait(false);
            // Each raw list item is mapped to the requested field model, so the same generic call
            // serves partitions and zones. ToArray forces the mapping now, so the caller gets a
            // finished array and a second enumeration does not map the items again.
            return list.Select(PanelComponentModelsMap.ToModel<TPanelComponentFieldModel>).ToArray();
        }

        #endregion
    }
}
