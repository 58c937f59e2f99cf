/*
 * Declares reading and writing of component states. One GetAsync overload exists per component
 * kind (doors, relays, controllers, inputs, connections, panel components, or any IComponent), and
 * each returns a ComponentStateModel that pairs that kind with its matching state item type.
 * UpdateAsync writes such a model back. C# picks the overload from the static type of the
 * collection passed, so a collection typed only as IEnumerable<IComponent> reaches the first
 * overload and gets plain ComponentStateItemModel items.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IComponentStateService
    {
        /// <summary>
        /// This is the general form, with IComponent keys and base ComponentStateItemModel items.
        /// The typed overloads below narrow both type arguments for one kind.
        /// </summary>
        Task<ComponentStateModel<IComponent, ComponentStateItemModel>> GetAsync(
            IEnumerable<IComponent> ids, CancellationToken cancellationToken = default(CancellationToken));

        Task<ComponentStateModel<DoorFieldModel, DoorStateItemModel>> GetAsync(
            IEnumerable<DoorFieldModel> doors, CancellationToken cancellationToken = default(CancellationToken));

        Task<ComponentStateModel<RelayFieldModel, RelayStateItemModel>> GetAsync(
            IEnumerable<RelayFieldModel> relays, CancellationToken cancellationToken = default(CancellationToken));

        Task<ComponentStateModel<ControllerFieldModel, ControllerStateItemModel>> GetAsync(
            IEnumerable<ControllerFieldModel> controllers, CancellationToken cancellationToken = default(CancellationToken));

        Task<ComponentStateModel<InputFieldModel, InputStateItemModel>> GetAsync(
            IEnumerable<InputFieldModel> inputs, CancellationToken cancellationToken = default(CancellationToken));

        Task<ComponentStateModel<ConnectionFieldModel, ConnectionStateItemModel>> GetAsync(
            IEnumerable<ConnectionFieldModel> connections, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the interface IPanelComponentFieldModel, so panel components of different concrete
        /// types can be mixed in one call and share PanelComponentStateItemModel items.
        /// </summary>
        Task<ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel>> GetAsync(
            IEnumerable<IPanelComponentFieldModel> panelComponents, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Generic over the same pair that the GetAsync results carry. TModel must implement
        /// IComponent, and TItem must derive from ComponentStateItemModel and have a public
        /// parameterless constructor, so an implementation can create new items itself. It returns
        /// a plain Task, with no result value.
        /// </summary>
        Task UpdateAsync<TModel, TItem>(ComponentStateModel<TModel, TItem> componentStateModel, CancellationToken cancellationToken = default(CancellationToken))
            where TModel : IComponent
            where TItem : ComponentStateItemModel, new();
    }
}
