using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Intrusions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Business.Queries.EmailNotification;
using Renvenor.Entrapass.Business.Queries.Gateways;
using Renvenor.Entrapass.Business.Queries.Panels;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Components;

namespace Renvenor.Entrapass.ViewModels.Operation.Intrusions
{
    /// <summary>
    /// The intrusion page of the operation menu: the gateways, the intrusion components of the
    /// selected one with their states and the operations they offer; an operation (arm, disarm…)
    /// goes to the selected components, whose states are then read again. The gateway's load
    /// (LoadIntrusionsForGatewayCommand) gives one IntrusionViewModel row per component (pin,
    /// monitor, its operations) and keeps the components' states refreshed.
    /// </summary>
    public class IntrusionsViewModel : ViewModelBase, IComponentsStatesCapable
    {
        public IList<GatewayInfo> Gateways
        {
            get { return GetValue(() => Gateways); }
            set { SetValue(() => Gateways, value); }
        }

        public GatewayInfo SelectedGatewayInfo
        {
            get { return GetValue(() => SelectedGatewayInfo); }
            set { SetValue(() => SelectedGatewayInfo, value); }
        }

        public IList<LightComponentOfPanelComponentInfo> PanelComponents
        {
            get { return GetValue(() => PanelComponents); }
            set { SetValue(() => PanelComponents, value); }
        }

        /// <summary>
        /// The rows of the selected gateway's components, as its load made them.
        /// </summary>
        public IList<IntrusionViewModel> PanelComponentsList
        {
            get { return GetValue(() => PanelComponentsList); }
            set { SetValue(() => PanelComponentsList, value); }
        }

        /// <summary>
        /// Set anew (empty) when a gateway's load ends.
        /// </summary>
        public Guid CanExecuteToken
        {
            get { return GetValue(() => CanExecuteToken); }
            set { SetValue(() => CanExecuteToken, value); }
        }

        public List<IDisposable> RefreshComponentsDisposables
        {
            get { return GetValue(() => RefreshComponentsDisposables, () => new List<IDisposable>()); }
            set { SetValue(() => RefreshComponentsDisposables, value); }
        }

        /// <summary>
        /// The states' automatic refresh of the loaded gateways.
        /// </summary>
        public CompositeDisposable CompositeDisposable
        {
            get { return GetValue(() => CompositeDisposable, () => new CompositeDisposable()); }
            set { SetValue(() => CompositeDisposable, value); }
        }

        public IList<LightComponentOfPanelComponentInfo> SelectedPanelComponents
        {
            get { return GetValue(() => SelectedPanelComponents, () => new List<LightComponentOfPanelComponentInfo>()); }
            set { SetValue(() => SelectedPanelComponents, value); }
        }

        /// <summary>
        /// The IDs of the components the operator monitors.
        /// </summary>
        public IList<string> MonitoredPanelComponents
        {
            get { return GetValue(() => MonitoredPanelComponents, () => new List<string>()); }
        }

        /// <summary>
        /// The e-mail notifications known for the components.
        /// </summary>
        public IList<EmailNotificationInfo> EmailNotificationsFromCache
        {
            get { return GetValue(() => EmailNotificationsFromCache, () => new List<EmailNotificationInfo>()); }
            set { SetValue(() => EmailNotificationsFromCache, value); }
        }

        public ICommand ExecuteIntrusionActionCommand
        {
            get { return CommandProvider.Get<OperationInfoInfo>("ExecuteIntrusionActionCommand", operation => ExecuteIntrusionAction(operation)); }
        }

        public void RemoveElementFromEmailNotifications(string componentId)
        {
            EmailNotificationsFromCache = EmailNotificationsFromCache.Where(notification => notification.ComponentID != componentId).ToList();
        }

        /// <summary>
        /// The rows' components pinned in the operator spaces are marked pinned.
        /// </summary>
        public void GetPinnedPanelComponents()
        {
            foreach (var row in PanelComponentsList.Safe())
            {
                row.PanelComponentInfo.IsPinned = RenvenorContext.OperatorSpaces.PanelComponents.PinnedItems.Any(component => component.ID == row.PanelComponentInfo.ID);
            }
        }

        /// <summary>
        /// The rows' components monitored in the operator spaces are marked monitored and listed in
        /// MonitoredPanelComponents; the server's e-mail notifications, which unmonitoring a
        /// component deletes, are read into EmailNotificationsFromCache.
        /// </summary>
        public void GetMonitoredPanelComponents()
        {
            foreach (var row in PanelComponentsList.Safe())
            {
                row.PanelComponentInfo.IsMonitored = RenvenorContext.OperatorSpaces.PanelComponents.MonitoredItems.Any(component => component.ID == row.PanelComponentInfo.ID);
                if (row.PanelComponentInfo.IsMonitored && !MonitoredPanelComponents.Contains(row.PanelComponentInfo.ID))
                {
                    MonitoredPanelComponents.Add(row.PanelComponentInfo.ID);
                }
            }

            new LoadEmailNotificationsQuery(RenvenorContext).Execute()
                .AttachErrorHandling(this, false)
                .Subscribe(notifications => EmailNotificationsFromCache = notifications, error => { });
        }

        /// <summary>
        /// The rows' components, with their pinned and monitored marks, become the displayed list.
        /// </summary>
        public void ShowMonitoredPanelComponents()
        {
            PanelComponents = PanelComponentsList.Safe().Select(row => row.PanelComponentInfo).ToList();
        }

        /// <summary>
        /// The components again, the pinned ones first.
        /// </summary>
        public void RefreshDisplayedList()
        {
            PanelComponents = PanelComponents?.OrderByDescending(component => component.IsPinned).ToList();
            PanelComponentsList = PanelComponentsList?.OrderByDescending(row => row.PanelComponentInfo.IsPinned).ToList();
        }

        public IObservable<IEnumerable<GatewayInfo>> LoadGateways()
        {
            return this.Run(new LoadGatewaysForRenvenorContextQuery(RenvenorContext, true, false).Execute()
                .AttachErrorHandling(this)
                .Do(gateways => Gateways = gateways.ToList()));
        }

        /// <summary>
        /// The operation on each selected component (of the type it applies to), then the states; the
        /// full status operation (action value -1, added by the gateway's load) shows each one's full
        /// status instead.
        /// </summary>
        public IObservable<IList<LightComponentOfPanelComponentInfo>> ExecuteIntrusionAction(OperationInfoInfo operation)
        {
            if (operation.ActionValue == -1)
            {
                SelectedPanelComponents.Where(component => component.Type == operation.Type).ToList()
                    .ForEach(component => new ComponentFullStatusCommand(component.ID).Apply(this));
                return Observable.Return(PanelComponents);
            }

            return this.Run(SelectedPanelComponents.Where(component => component.Type == operation.Type).ToList().ToObservable()
                .SelectMany(component => new ExecuteActionPanelComponentCommand(RenvenorContext, int.Parse(component.ID), operation.ActionValue)
                    .Execute().AttachErrorHandling(this))
                .ToList()
                .SelectMany(_ => LoadStates()));
        }

        private IObservable<IList<LightComponentOfPanelComponentInfo>> LoadStates()
        {
            var components = PanelComponents ?? new List<LightComponentOfPanelComponentInfo>();
            return new LoadComponentStatesByIdsQuery(components.Select(component => int.Parse(component.ID)).ToList(), RenvenorContext, false).Execute()
                .AttachErrorHandling(this)
                .Select(responses =>
                {
                    var states = responses.OfType<ArrayOfSmartLinkDataRowDTO>().SelectMany(rows => rows.Items).Select(row => new ComponentStateInfo(row)).ToList();
                    foreach (var component in components)
                    {
                        component.Refresh(states.FirstOrDefault(state => state.ID == component.ID) ?? component.ComponentState);
                    }

                    return components;
                });
        }
    }
}
