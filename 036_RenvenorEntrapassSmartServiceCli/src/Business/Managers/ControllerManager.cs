/*
 * Exposes controller operations against the SmartService by passing each request to a per-area
 * service through a handler taken from one CommandHandler built over the shared smartService.
 * Reads use the default get handler, while add, update and delete use their matching default
 * handlers. The two list methods fetch raw records through the generic service and map them to
 * field models. They then make one extra call for component states and attach each state to its
 * model by matching Id. Both state queries share one private path that picks the service overload
 * depending on whether a status id was given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <inheritdoc/>
    public class ControllerManager : IControllerManager
    {
        /// <summary>
        /// Passed as the first argument to every service call, so all operations talk to the same
        /// SmartService instance.
        /// </summary>
        private readonly ISmartService smartService;
        private readonly IControllerService controllerService;
        private readonly IGenericService genericService;
        private readonly IObjectLinkService objectLinkService;
        private readonly IComponentStateService componentStateService;
        /// <summary>
        /// Built once in the constructor; every public operation gets its get, add, update or
        /// delete handler from this one object.
        /// </summary>
        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerManager"/> class.
        /// </summary>
        /// <param name="smartService">The interface to interact with the SmartService.</param>
        public ControllerManager(ISmartService smartService)
            : this(smartService, ControllerService.Current, GenericService.Current, ObjectLinkService.Current, ComponentStateService.Current)
        {
            //// no other code
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerManager"/> class.
        /// </summary>
        /// <param name="smartService">The interface to interact with the SmartService.</param>
        /// <param name="controllerService">The interface for controller service methods.</param>
        /// <param name="genericService">The interface for generic service methods.</param>
        /// <param name="objectLinkService">The interface for object link service methods.</param>
        /// <param name="componentStateService">The interface for componentState service methods.</param>
        public ControllerManager(ISmartService smartService, IControllerService controllerService, IGenericService genericService,
            IObjectLinkService objectLinkService, IComponentStateService componentStateService)
        {
            this.smartService = smartService;
            this.controllerService = controllerService;
            this.genericService = genericService;
            this.objectLinkService = objectLinkService;
            this.componentStateService = componentStateService;

            // Created after the field assignments so the handler wraps the same smartService that
            // the service calls receive.
            this.commandHandler = new CommandHandler(this.smartService);
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<ControllerFieldModel>> GetListAsync(ControllerExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // Requests every controller, with the extra-field flags converted to the string array
            // the list options expect.
            var listOptions = new ListOptions(ComponentType.Controller)
            {
                ExtraFields = extraFields.ToStringArray(),
            };

            // The lambda receives the handler's token as ct, so cancellation reaches the generic
            // service through the handler.
            var result = await this.commandHandler.GetDefaultGetCommandHandler(
                ct => this.genericService.GetListAsync(this.smartService, listOptions, ct)).ExecuteAsync(cancellationToken).ConfigureAwait(false);

            // ToList materializes the mapped models once; re-enumerating a lazy Select would build
            // fresh objects and lose the ComponentState values set below.
            var items = result.Select(ControllerModelsMap.ToModel).ToList();

            // An empty result skips the state request, so an empty list is returned with no second
            // call.
            if (items.Any())
            {
                // One batched request for all ids, made directly on the state service rather than
                // through the command handler.
                var states = await this.componentStateService.GetComponentStatesAsync(this.smartService, items.Select(i => i.Id).ToArray(), cancellationToken).ConfigureAwait(false);
                foreach(var controllerFieldModel in items)
                {
                    // Leaves ComponentState null when no state has this Id; if several states
                    // share an Id, the first one wins. Each lookup scans the whole state list, so
                    // n models against m states costs n times m comparisons.
                    controllerFieldModel.ComponentState = states.FirstOrDefault(c => c.Id == controllerFieldModel.Id);
                }
            }

            return items;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<ControllerFieldModel>> GetListAsync(int connectionId, ControllerExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // Same flow as the unfiltered overload, but owner options limit the list to
            // controllers under connectionId.
            var listOptions = new ListOwnerOptions(ComponentType.Controller, connectionId)
            {
                ExtraFields = extraFields.ToStringArray(),
            };

            // Uses GetListByAsync, the owner-filtered call, instead of GetListAsync.
            var result = await this.commandHandler.GetDefaultGetCommandHandler(
                ct => this.genericService.GetListByAsync(this.smartService, listOptions, ct)).ExecuteAsync(cancellationToken).ConfigureAwait(false);

            var items = result.Select(ControllerModelsMap.ToModel).ToList();

            if (items.Any())
            {
                var states = await this.componentStateService.GetComponentStatesAsync(this.smartService, items.Select(i => i.Id).ToArray(), cancellationToken).ConfigureAwait(false);
                foreach (var controllerFieldModel in items)
                {
                    controllerFieldModel.ComponentState = states.FirstOrDefault(c => c.Id == controllerFieldModel.Id);
                }
            }

            return items;
        }

        /// <inheritdoc/>
        public Task<ControllerModel> GetAsync(int controllerId, CancellationToken cancellationToken)
        {
            // Returns the handler's task without awaiting it, so any failure surfaces when the
            // caller awaits.
            return this.commandHandler.GetDefaultGetCommandHandler(
                ct => this.controllerService.GetAsync(this.smartService, controllerId, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc/>
        public async Task<bool> AddAsync(ControllerModel controller, int connectionId, CancellationToken cancellationToken)
        {
            // Unlike the other write methods this one awaits, but the bool it returns is the
            // handler's result unchanged.
            return await this.commandHandler.GetDefaultAddCommandHandler(ct => this.controllerService.AddAsync(this.smartService, controller, connectionId, ct))
                .ExecuteAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public Task<bool> UpdateAsync(ControllerModel controller, CancellationToken cancellationToken)
        {
            return this.commandHandler.GetDefaultUpdateCommandHandler(ct => this.controllerService.UpdateAsync(this.smartService, controller, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc/>
        public Task<bool> DeleteAsync(int controllerId, CancellationToken cancellationToken)
        {
            return this.commandHandler.GetDefaultDeleteCommandHandler(ct => this.controllerService.DeleteAsync(this.smartService, controllerId, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc/>
        public Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int controllerId, CancellationToken cancellationToken)
        {
            return this.commandHandler.GetDefaultGetCommandHandler(
                ct => this.objectLinkService.GetHierarchyAsync(this.smartService, controllerId, ct)).ExecuteAsync(cancellationToken);
        }

        /// <inheritdoc/>
        public Task<IEnumerable<ControllerStateModel>> GetStateAsync(int[] controllerIds, CancellationToken cancellationToken)
        {
            // A null status id makes the shared path call the state overload that takes only ids.
            return this.GetStateInternalAsync(null, controllerIds, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<IEnumerable<ControllerStateModel>> GetStateAsync(int statusId, int[] controllerIds, CancellationToken cancellationToken)
        {
            // Passing the status id selects the status-filtered state overload in the shared path.
            return this.GetStateInternalAsync(statusId, controllerIds, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ControllerPropertiesModel> GetPropertiesAsync(KtType ktType, CancellationToken cancellationToken)
        {
            // Properties are requested for the given ktType rather than for a specific controller
            // id.
            return this.commandHandler.GetDefaultGetCommandHandler(ct => this.controllerService.GetPropertiesAsync(this.smartService, ktType, ct)).ExecuteAsync(cancellationToken);
        }

        private async Task<IEnumerable<ControllerStateModel>> GetStateInternalAsync(int? statusId, int[] controllerIds, CancellationToken cancellationToken)
        {
            // The status check sits inside the lambda, so the overload is chosen each time the
            // handler invokes it. For example, statusId 3 calls the three-argument form, and null
            // calls the ids-only form.
            var result = await this.commandHandler.GetDefaultGetCommandHandler(ct => statusId.HasValue
                ? this.componentStateService.GetComponentStatesAsync(this.smartService, statusId.Value, controllerIds, ct)
                : this.componentStateService.GetComponentStatesAsync(this.smartService, controllerIds, ct)).ExecuteAsync(cancellationToken).ConfigureAwait(false);

            // Each raw state is wrapped in a ControllerStateModel, and ToArray materializes the
            // results before they are returned.
            return result.Select(state => new ControllerStateModel(state)).ToArray();
        }
    }
}
