/*
 * Fills an IntrusionsViewModel with the panel components and available operations of its selected
 * gateway, builds one IntrusionViewModel row per component, then loads component states.
 * Components are fetched from the server when none are cached on SelectedGatewayInfo or a refresh
 * is forced. Otherwise the cached ones are reused and only the operations are fetched again.
 * IsBusy is set before any request and cleared on completion, on error, or once the list is built.
 * If fetching operations fails, an empty list is used, so components still show without server
 * operations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Models.Interfaces;
using Renvenor.Entrapass.Business.Queries.Panels;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Helpers;
using Renvenor.Entrapass.ViewModels.Operation.Intrusions;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Framework.Contexts;

namespace Renvenor.Entrapass.ViewModels.Commands.Intrusions
{
    public class LoadIntrusionsForGatewayCommand : IModelCommand<IntrusionsViewModel>
    {
        /// <summary>
        /// When true, components are fetched again even if SelectedGatewayInfo already holds them.
        /// </summary>
        private readonly bool forceRefreshIntrusionsForGateway;

        public LoadIntrusionsForGatewayCommand(bool forceRefreshIntrusionsForGateway = false)
        {
            this.forceRefreshIntrusionsForGateway = forceRefreshIntrusionsForGateway;
        }

        public void Apply(IntrusionsViewModel model)
        {
            // The selectors are lambdas read only when states load, so they see the
            // PanelComponents list that InitPanelComponent assigns later, not the value at this
            // point. Each component ID must parse as an int.
            var componentStateManager = new ComponentsStatesManager(
                refreshableComponentsSelector: () => model.SelectedGatewayInfo.PanelComponents, componentIdsSelector: () => model.SelectedGatewayInfo.PanelComponents.Select(d => int.Parse(d.ID)).ToList());

            // A non-numeric gateway ID throws here, before IsBusy is set.
            var gatewayId = int.Parse(model.SelectedGatewayInfo.ID);

            model.IsBusy = true;
            // A null PanelComponents list means the gateway has not been loaded yet.
            if (model.SelectedGatewayInfo.PanelComponents == null || forceRefreshIntrusionsForGateway)
            {

                // CombineLatest emits only once both queries have produced a value, so the rows
                // are never built without operations. An error from the components query reaches
                // the error handler, which clears IsBusy.
                Observable.CombineLatest(
                                        new LoadPanelComponentsByGatewayQuery(RenvenorContext.Instance, gatewayId).Execute().AttachErrorHandling(model),
                                         GetAvailableCommands(model, gatewayId),
                    (components, commands) =>
                    new
                    {
                        Components = components,
                        Commands = commands
                    })
                    .SelectMany(result => OnAvailableCommandsLoaded(model, result.Components, result.Commands, componentStateManager))
                    .Subscribe(_ => { }, err => model.IsBusy = false, () => model.IsBusy = false);
            }

            else
            {

                // Cached path: the stored component list is reused as an array alongside freshly
                // fetched operations.
                GetAvailableCommands(model, gatewayId)
                    .SelectMany(commands => OnAvailableCommandsLoaded(model, model.SelectedGatewayInfo.PanelComponents.ToArray(), commands, componentStateManager))
                    .Subscribe(commands => { }, err => model.IsBusy = false, () => model.IsBusy = false);
            }
        }

        /// <summary>
        /// The fallback given to BasicCatch is an empty array, so a failed operations query still
        /// lets CombineLatest emit.
        /// </summary>
        private IObservable<OperationInfoInfo[]> GetAvailableCommands(IntrusionsViewModel model, int gatewayId)
        {
            return new LoadOperationsInfoByGatewayQuery(RenvenorContext.Instance, gatewayId).Execute()
            .AttachErrorHandling(model).BasicCatch(() => Enumerable.Empty<OperationInfoInfo>().ToArray());
        }

        /// <summary>
        /// If any component has no state yet, the list refresh, busy reset and CanExecuteToken
        /// reset wait until states have loaded. Otherwise the list shows at once and states reload
        /// in the background, without the caller waiting. Both branches turn on automatic refresh.
        /// </summary>
        private IObservable<Unit> OnAvailableCommandsLoaded(
            IntrusionsViewModel model,
            LightComponentOfPanelComponentInfo[] panelComponentInfos,
            OperationInfoInfo[] commands,
            ComponentsStatesManager componentStateManager)
        {
            InitPanelComponent(model, panelComponentInfos, commands);
            if (panelComponentInfos.Safe().Any(info => info.ComponentState == null))
            {
                return componentStateManager.LoadComponentStates(model: model, withAutomaticRefresh: true)
                .Do(_ => model.RefreshDisplayedList())
                .Do(_ => model.IsBusy = false)
                .Do(_ => model.CanExecuteToken = Guid.Empty)
                .SelectUnit();
            }

            else
            {
                model.RefreshDisplayedList();
                model.IsBusy = false;
                model.CanExecuteToken = Guid.Empty;
                componentStateManager.LoadComponentStates(model: model, withAutomaticRefresh: true).SilentSubscribe();
                return Observable.Return(Unit.Default);
            }
        }

        /// <summary>
        /// Stores the components on the selected gateway, tagging each with the gateway ID as
        /// Owner; a null array becomes an empty list. It then rebuilds the rows and the pinned and
        /// monitored views from that list.
        /// </summary>
        private void InitPanelComponent(IntrusionsViewModel model, LightComponentOfPanelComponentInfo[] panelComponent, OperationInfoInfo[] commands)
        {
            if (panelComponent == null)
            {
                model.SelectedGatewayInfo.PanelComponents = new List<LightComponentOfPanelComponentInfo>();
            }
            else
            {
                panelComponent.ToList().ForEach(d => d.Owner = model.SelectedGatewayInfo.ID);
                model.SelectedGatewayInfo.PanelComponents = panelComponent.ToList();
            }

            // Distinct drops duplicates using the component type's own equality. Each row gets the
            // shared gateway operations followed by its own specific ones.
            IEnumerable<IntrusionViewModel> intrusions = panelComponent.Safe().Distinct().Select(pc => new IntrusionViewModel(intrusion: model, panelComponentInfo: pc, availableCommands: commands.Safe().Concat(GenerateSpecificOperations(pc)).ToArray()));

            model.PanelComponentsList = new List<IntrusionViewModel>(intrusions);
            model.GetPinnedPanelComponents();
            model.GetMonitoredPanelComponents();
            model.ShowMonitoredPanelComponents();
        }

        /// <summary>
        /// Adds a full-status menu entry for every component except video displays. The label
        /// resource is fetched synchronously with Wait(), so this blocks until the text is
        /// available.
        /// </summary>
        private IEnumerable<OperationInfoInfo> GenerateSpecificOperations(LightComponentOfPanelComponentInfo panelComponent)
        {
            var operations = new List<OperationInfoInfo>();
            if (panelComponent.Type != PanelComponentType.VideoDisplay)
            {
                operations.Add(new OperationInfoInfo
                {
                    Type = panelComponent.Type,
                    ActionValue = -1,
                    ActionDescription = "IntrusionsView".GetResourceAsync("FullStatusMenu", "Text", LanguageContext.Instance.Current, "").Wait(),
                    SubType = panelComponent.SubType
                });
            }
            return operations;
        }

    }
}
