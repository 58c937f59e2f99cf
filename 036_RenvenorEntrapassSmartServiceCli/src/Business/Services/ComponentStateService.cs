/*
 * Reads and refreshes the states of a set of components through one multiple-states query. Every
 * typed GetAsync overload hands its components to GetStatesAsync. GetStatesAsync wraps them in a
 * ComponentStateModel and runs a first UpdateAsync on it. The caller keeps that model and passes
 * it back to UpdateAsync to refresh it. The model holds the state item of each component and the
 * StatusId carried from one answer to the next, so each update continues from where the last
 * answer stopped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// The states of components: one row per component, found by its UNIQUEID. An update asks only
    /// for what changed since the status id of the last answer.
    /// </summary>
    public class ComponentStateService : ServiceBase, IComponentStateService
    {
        public ComponentStateService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Asked as plain components, each state item's class is chosen from its component's type
        /// by NewItem, not fixed by the overload.
        /// </summary>
        public Task<ComponentStateModel<IComponent, ComponentStateItemModel>> GetAsync(IEnumerable<IComponent> ids, CancellationToken cancellationToken = default(CancellationToken))
            => GetStatesAsync<IComponent, ComponentStateItemModel>(ids, cancellationToken);

        public Task<ComponentStateModel<DoorFieldModel, DoorStateItemModel>> GetAsync(IEnumerable<DoorFieldModel> doors, CancellationToken cancellationToken = default(CancellationToken))
            => GetStatesAsync<DoorFieldModel, DoorStateItemModel>(doors, cancellationToken);

        public Task<ComponentStateModel<RelayFieldModel, RelayStateItemModel>> GetAsync(IEnumerable<RelayFieldModel> relays, CancellationToken cancellationToken = default(CancellationToken))
            => GetStatesAsync<RelayFieldModel, RelayStateItemModel>(relays, cancellationToken);

        public Task<ComponentStateModel<ControllerFieldModel, ControllerStateItemModel>> GetAsync(IEnumerable<ControllerFieldModel> controllers, CancellationToken cancellationToken = default(CancellationToken))
            => GetStatesAsync<ControllerFieldModel, ControllerStateItemModel>(controllers, cancellationToken);

        public Task<ComponentStateModel<InputFieldModel, InputStateItemModel>> GetAsync(IEnumerable<InputFieldModel> inputs, CancellationToken cancellationToken = default(CancellationToken))
            => GetStatesAsync<InputFieldModel, InputStateItemModel>(inputs, cancellationToken);

        public Task<ComponentStateModel<ConnectionFieldModel, ConnectionStateItemModel>> GetAsync(IEnumerable<ConnectionFieldModel> connections, CancellationToken cancellationToken = default(CancellationToken))
            => GetStatesAsync<ConnectionFieldModel, ConnectionStateItemModel>(connections, cancellationToken);

        public Task<ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel>> GetAsync(IEnumerable<IPanelComponentFieldModel> panelComponents, CancellationToken cancellationToken = default(CancellationToken))
            => GetStatesAsync<IPanelComponentFieldModel, PanelComponentStateItemModel>(panelComponents, cancellationToken);

        public async Task UpdateAsync<TModel, TItem>(ComponentStateModel<TModel, TItem> componentStateModel, CancellationToken cancellationToken = default(CancellationToken))
            where TModel : IComponent
            where TItem : ComponentStateItemModel, new()
        {
            // For components with ids 12 and 40 the ids text is "12,40", in the order of the
            // model's keys.
            var ids = string.Join(",", componentStateModel.ComponentStates.Keys.Select(c => c.Id));
            // Before any answer has given a status id, StatusId is null, and so is the text sent
            // for it.
            var query = new GetMultipleComponentsStatesCommandQuery(ids, componentStateModel.StatusId?.ToStringInvariant());
            // The answer is applied on the caller's context (a screen's UI thread), since the items
            // refilled here may be bound to its widgets.
            foreach (var fields in (await CommandHandler.ExecuteGetAsync(query, cancellationToken)).ToDictionary())
            {
                var id = fields.GetValueOrDefault("UNIQUEID").ToNullableInt32();
                // Rows are matched to components by Id alone, and only the first component with
                // that Id is found; a second component sharing the Id never gets a state. A null
                // id matches no component.
                var component = componentStateModel.ComponentStates.Keys.FirstOrDefault(c => c.Id == id);
                // A component's state item is kept and refilled, so what is bound to it follows the
                // new state; asked as plain components, each state comes as the item of its
                // component's type.
                var item = component != null ? componentStateModel.ComponentStates[component] : null;
                // Null either when the row's id matches no component or when the matched component
                // has no item yet.
                if (item == null)
                {
                    // The cast holds because TItem is then ComponentStateItemModel itself, the
                    // base class of every item NewItem returns.
                    item = typeof(TItem) == typeof(ComponentStateItemModel) ? (TItem)NewItem(component) : new TItem();
                    // A row for an unknown component is still read into a fresh item, but only to
                    // take its status id; that item is not kept.
                    if (component != null)
                    {
                        // Storing the item here means the next UpdateAsync finds and refills this
                        // same instance.
                        componentStateModel.ComponentStatesInternal[component] = item;
                    }
                }

                item.Properties = fields;

                // A row without a status id keeps the previous one. After the loop, StatusId holds
                // the status id of the last row that had one, and the next UpdateAsync sends it.
                componentStateModel.StatusId = item.StatusId ?? componentStateModel.StatusId;
            }
        }

        /// <summary>
        /// Relay and Output components share RelayStateItemModel. A null component, or any type not
        /// listed here, gets the base ComponentStateItemModel.
        /// </summary>
        private static ComponentStateItemModel NewItem(IComponent component)
        {
            switch (component?.Component)
            {
                case ComponentType.Door:
                    return new DoorStateItemModel();
                case ComponentType.Relay:
                case ComponentType.Output:
                    return new RelayStateItemModel();
                case ComponentType.Input:
                    return new InputStateItemModel();
                default:
                    return new ComponentStateItemModel();
            }
        }

        private async Task<ComponentStateModel<TModel, TItem>> GetStatesAsync<TModel, TItem>(IEnumerable<TModel> components, CancellationToken cancellationToken)
            where TModel : IComponent
            where TItem : ComponentStateItemModel, new()
        {
            // The first UpdateAsync fills the new model, so callers already have states on return
            // and can pass the same model to later updates.
            var model = new ComponentStateModel<TModel, TItem>(components);
            await UpdateAsync(model, cancellationToken).ConfigureAwait(false);
            return model;
        }
    }
}
