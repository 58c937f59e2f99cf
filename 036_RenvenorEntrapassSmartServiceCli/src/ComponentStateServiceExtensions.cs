using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Serviço de estado dos componentes
    /// </summary>
    public static class ComponentStateServiceExtensions
    {
        /// <summary>
        /// Obtém o estado dos componentes do panel de acordo com os valores informados
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="ids">Valores que serão utilizados como critério de filtro</param>
        /// <param name="statusId">Identificação dos status que serão obtidos</param>
        /// <returns><see cref="ComponentStateModel{TComponent, TComponentStateItem}" /></returns>
        public static ComponentStateModel<IComponent, ComponentStateItemModel> Get(this IComponentStateService service,IEnumerable<IComponent> ids, int? statusId = null)
            => AsyncHelper.RunSync(async () =>
            {
                var model = new ComponentStateModel<IComponent, ComponentStateItemModel>(ids) { StatusId = statusId };
                await service.UpdateAsync(model).ConfigureAwait(false);
                return model;
            });

        /// <summary>
        /// Obtém o estado dos portes com os valores informados
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="doors">Valores que serão utilizados como critério de filtro</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="ComponentStateModel{TComponent, TComponentStateItem}" /></returns>
        public static ComponentStateModel<DoorFieldModel, DoorStateItemModel> Get(this IComponentStateService service,IEnumerable<DoorFieldModel> doors, CancellationToken cancellationToken = default(CancellationToken))
            => AsyncHelper.RunSync(() => service.GetAsync(doors));

        /// <summary>
        /// Obtém o estado dos relés com o tipo <see cref="ComponentType.Relay"/>  de acordo com os valores informados
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="relays">Valores que serão utilizados como critério de filtro</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="ComponentStateModel{TComponent, TComponentStateItem}" /></returns>
        public static ComponentStateModel<RelayFieldModel, RelayStateItemModel> Get(this IComponentStateService service,IEnumerable<RelayFieldModel> relays, CancellationToken cancellationToken = default(CancellationToken))
            => AsyncHelper.RunSync(() => service.GetAsync(relays));

        /// <summary>
        /// Obtém o estado dos controladores com o tipo <see cref="ComponentType.Controller"/> de acordo com os valores informados
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="controllers">Valores que serão utilizados como critério de filtro</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="ComponentStateModel{TComponent, TComponentStateItem}" /></returns>
        public static ComponentStateModel<ControllerFieldModel, ControllerStateItemModel> Get(this IComponentStateService service,IEnumerable<ControllerFieldModel> controllers, CancellationToken cancellationToken = default(CancellationToken))
            => AsyncHelper.RunSync(() => service.GetAsync(controllers));

        /// <summary>
        /// Obtém o estado dos entrada com o tipo <see cref="ComponentType.Input"/> de acordo com os valores informados
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="inputs">Valores que serão utilizados como critério de filtro</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="ComponentStateModel{TComponent, TComponentStateItem}" /></returns>
        public static ComponentStateModel<InputFieldModel, InputStateItemModel> Get(this IComponentStateService service,IEnumerable<InputFieldModel> inputs, CancellationToken cancellationToken = default(CancellationToken))
            => AsyncHelper.RunSync(() => service.GetAsync(inputs));

        /// <summary>
        /// Obtém o estado da conexões com o tipo <see cref="ComponentType.Connection"/> de acordo com os valores informados
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="connections">Valores que serão utilizados como critério de filtro</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="ComponentStateModel{TComponent, TComponentStateItem}" /></returns>
        public static ComponentStateModel<ConnectionFieldModel, ConnectionStateItemModel> Get(this IComponentStateService service,IEnumerable<ConnectionFieldModel> connections, CancellationToken cancellationToken = default(CancellationToken))
            => AsyncHelper.RunSync(() => service.GetAsync(connections));

        /// <summary>
        /// Obtém o estado das placas com os tipo <see cref="PanelComponentType.IoPlate"/>  de acordo com os valores informados
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="panelComponents">Valores que serão utilizados como critério de filtro</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="ComponentStateModel{TComponent, TComponentStateItem}" /></returns>
        public static ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel> Get(this IComponentStateService service,IEnumerable<IPanelComponentFieldModel> panelComponents, CancellationToken cancellationToken = default(CancellationToken))
            => AsyncHelper.RunSync(() => service.GetAsync(panelComponents));

        /// <summary>
        /// Atualiza os estados do componentes observados
        /// </summary>
        public static void Update(this IComponentStateService service,ComponentStateModel<IComponent, ComponentStateItemModel> componentStateModel)
            => Task.Run(() => service.UpdateAsync(componentStateModel)).GetAwaiter().GetResult();
    }
}
