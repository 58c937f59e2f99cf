/*
 * Loads states for a set of component ids and can keep polling them. LoadComponentStates queries
 * the ids from the constructor's selector once and hands each result to RefreshComponentStates.
 * With automatic refresh, GenerateAutomaticRefresh then polls by status id on a server-configured
 * delay, holding its subscription in the model's CompositeDisposable. If polling fails, that
 * composite is replaced and ReLoadComponentStates starts a full load after a pause, with a flag
 * keeping it to one pending reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Models.Interfaces;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;
using Renvenor.Entrapass.ViewModels.Extensions;

namespace Renvenor.Entrapass.ViewModels.Helpers
{
    public partial class ComponentsStatesManager
    {
        private readonly Func<IEnumerable<int>> componentIdsSelector;
        private readonly Func<IEnumerable<IRefreshable>> refreshableComponentsSelector;

        public ComponentsStatesManager(
            Func<IEnumerable<IRefreshable>> refreshableComponentsSelector,
            Func<IEnumerable<int>> componentIdsSelector
            )
        {
            // The selector is called again on every load, so the ids follow the caller's current
            // components rather than those at construction.
            this.componentIdsSelector = componentIdsSelector;
            this.refreshableComponentsSelector = refreshableComponentsSelector;
        }

        #region Reload/ Refresh Methods
        private bool _isReloadingComponentStates = false;
        public IObservable<ArrayOfSmartLinkDataRowDTO> LoadComponentStates<TViewModel>(TViewModel model, bool withAutomaticRefresh = false)
            where TViewModel : ViewModelBase, IComponentsStatesCapable
        {
            var componentIds = componentIdsSelector();
            var componentIdsArray = componentIds != null ? componentIds.ToArray() : Enumerable.Empty<int>().ToArray();

            // A null or empty id list runs no query; the caller gets one empty DTO and no polling
            // starts, even when withAutomaticRefresh is true.
            if (componentIdsArray.Empty())
            {
                return Observable.Return(new ArrayOfSmartLinkDataRowDTO());
            }

            // Each response is flattened, reported through the standard error notifier under the
            // name LoadComponentStates, and filtered to ArrayOfSmartLinkDataRowDTO items; only
            // those reach RefreshComponentStates and the If step, which takes withAutomaticRefresh
            // as its condition.
            return new Business.Queries.Components.LoadComponentStatesByIdsQuery(componentIdsArray, RenvenorContext.Instance, false).Execute()
                                .SelectMany(r => r.Select(i => i).ToList())
                                .Do(BaseStandardErrorNotifier.HandleRestResponse(model, model.RenvenorContext, true, "LoadComponentStates"))
                                .OfType<ArrayOfSmartLinkDataRowDTO>()
                                .Cast<ArrayOfSmartLinkDataRowDTO>()
                                .Do(RefreshComponentStates)
                                .If(
                                    components => withAutomaticRefresh,
                                    components => GenerateAutomaticRefresh(model, components)
                                );
        }

        public void GenerateAutomaticRefresh<TViewModel>(TViewModel model, ArrayOfSmartLinkDataRowDTO componentsStatus)
            where TViewModel : ViewModelBase, IComponentsStatesCapable
        {
            if (componentsStatus == null || componentsStatus.Items == null || componentsStatus.Items.Length == 0)
            {
                return;
            }

            // Only the first row's STATUSID starts the polling; it keys the next status query.
            string statusId = componentsStatus.Items.First().GetItemValue("STATUSID");

            // 10 is the fallback; with it, each cycle queries, refreshes, then waits 10 seconds,
            // because Delay also holds back completion and Repeat resubscribes only after that.
            var delayBetweenCalls = ServerConfig.Get(ServerConfigKeys.ComponentStatesDelayBetweenCallsInSeconds, 10);
            model.CompositeDisposable.Add(
                Observable.Repeat(
                    Observable.Return(Unit.Default)
                                .SelectMany(_ => new Business.Queries.Components.LoadComponentsStatesByStatusIdQuery(statusId).Execute())
                                .CheckIfError(error => error.Message.Contains("116") || error.Message.Contains("45"))
                                .OfType<ArrayOfSmartLinkDataRowDTO>()
                                .Cast<ArrayOfSmartLinkDataRowDTO>()
                                .Do(RefreshComponentStates)
                                .Do(components =>
                                        {
                                            // The captured statusId moves to the newest result's
                                            // first STATUSID, and since the SelectMany lambda runs
                                            // again on each pass, the next query uses it; an empty
                                            // result keeps the old id.
                                            if (components.Items != null && components.Items.Length > 0)
                                                statusId = components.Items.First().GetItemValue("STATUSID");
                                        }
                                   )
                                .Delay(TimeSpan.FromSeconds(delayBetweenCalls)))

                .Subscribe(
                    _ =>
                    {
                    },
                    error =>
                    {
                        // An empty composite means there is nothing to tear down, so the error is
                        // dropped without a reload.
                        if (model.CompositeDisposable.Count == 0)
                            return;

                        // Disposing ends this loop and everything else the model added to the
                        // composite; a fresh one is installed before the reload adds new
                        // subscriptions.
                        model.CompositeDisposable.Dispose();
                        model.CompositeDisposable.Clear();
                        model.CompositeDisposable = new CompositeDisposable();
                        ReLoadComponentStates(model);
                    })
            );
        }

        private void ReLoadComponentStates<TViewModel>(TViewModel model) where TViewModel : ViewModelBase, IComponentsStatesCapable
        {
            // While a reload is pending, further calls return at once.
            if (!_isReloadingComponentStates)
            {
                _isReloadingComponentStates = true;
                // The reload waits 10 seconds, then does a full load with automatic refresh. The
                // flag resets on the first result, on an error or on completion.
                Observable.Timer(TimeSpan.FromSeconds(10))
                                .SelectMany(_ => LoadComponentStates(model, true))
                                .Subscribe(_ => _isReloadingComponentStates = false, err => _isReloadingComponentStates = false, () => _isReloadingComponentStates = false);
            }
        }

        #endregion Reload Methods
    }
}
