/*
 * Reads and updates live component states by forwarding every call to the ComponentState member of
 * the injected smart-service context. The read methods are overloads and named variants that
 * differ only in the element type of the component list they take, and that element type decides
 * the model and state-item types of the result. The single update method accepts any state model
 * whose type arguments meet its constraints. No method awaits, filters or caches; each returns the
 * context's task as is.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.Web.Business.Services
{
	public class ComponentStateService
	{
		private readonly ISmartServiceContext context;

		public ComponentStateService(ISmartServiceContext context)
		{
			this.context = context;
		}

		/// <summary>
		/// Overloads sharing this name are chosen at compile time from the argument's static type,
		/// so a sequence typed as IEnumerable&lt;IComponent&gt; lands here whatever its elements
		/// actually are, and the result holds ComponentStateItemModel items.
		/// </summary>
		public Task<ComponentStateModel<IComponent, ComponentStateItemModel>> GetComponentStatesAsync(IEnumerable<IComponent> components, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(components, cancellationToken);
		}

		public Task<ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel>> GetComponentStatesAsync(IEnumerable<IPanelComponentFieldModel> components, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(components, cancellationToken);
		}

		/// <summary>
		/// The partition, zone and virtual keypad methods have separate names, but each returns the
		/// same panel-shaped model type as the IPanelComponentFieldModel overload.
		/// </summary>
		public Task<ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel>> GetPartitionComponentStatesAsync(IEnumerable<PartitionFieldModel> ids, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(ids, cancellationToken);
		}

		public Task<ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel>> GetZoneComponentStatesAsync(IEnumerable<ZoneFieldModel> ids, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(ids, cancellationToken);
		}

		public Task<ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel>> GetVirtualKeypadComponentStatesAsync(IEnumerable<VirtualKeypadFieldModel> ids, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(ids, cancellationToken);
		}

		public Task<ComponentStateModel<ConnectionFieldModel, ConnectionStateItemModel>> GetComponentStatesAsync(IEnumerable<ConnectionFieldModel> connections, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(connections, cancellationToken);
		}

		public Task<ComponentStateModel<ControllerFieldModel, ControllerStateItemModel>> GetComponentStatesAsync(IEnumerable<ControllerFieldModel> controllers, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(controllers, cancellationToken);
		}

		public Task<ComponentStateModel<DoorFieldModel, DoorStateItemModel>> GetComponentStatesAsync(IEnumerable<DoorFieldModel> doors, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(doors, cancellationToken);
		}

		public Task<ComponentStateModel<RelayFieldModel, RelayStateItemModel>> GetComponentStatesAsync(IEnumerable<RelayFieldModel> relays, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(relays, cancellationToken);
		}

		public Task<ComponentStateModel<InputFieldModel, InputStateItemModel>> GetComponentStatesAsync(IEnumerable<InputFieldModel> inputs, CancellationToken cancellationToken)
		{
			return context.ComponentState.GetAsync(inputs, cancellationToken);
		}

		/// <summary>
		/// TModel and TItem are inferred from the argument: a
		/// ComponentStateModel&lt;DoorFieldModel, DoorStateItemModel&gt; compiles here only if
		/// DoorFieldModel implements IComponent and DoorStateItemModel derives from
		/// ComponentStateItemModel with a public parameterless constructor.
		/// </summary>
		public Task UpdateComponentStatesAsync<TModel, TItem>(ComponentStateModel<TModel, TItem> componentStateModel, CancellationToken cancellationToken)
			where TModel : IComponent
			where TItem : ComponentStateItemModel, new()
		{
			return context.ComponentState.UpdateAsync(componentStateModel, cancellationToken);
		}
	}
}
