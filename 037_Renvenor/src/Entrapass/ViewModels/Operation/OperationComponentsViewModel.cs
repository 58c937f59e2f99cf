using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Business.Queries.GenericLists;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Doors;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;

namespace Renvenor.Entrapass.ViewModels.Operation
{
    /// <summary>
    /// An operation page of one component type (relays, inputs): the server's components of that
    /// type with their states, and the temporary command (a relay's activation, an input's bypass)
    /// for TemporaryTime seconds on the selected ones, after which the states are read again.
    /// </summary>
    public abstract class OperationComponentsViewModel : ViewModelBase
    {
        private readonly ComponentType componentType;

        protected OperationComponentsViewModel(ComponentType componentType)
        {
            this.componentType = componentType;
        }

        public IList<ComponentRowViewModel> Components
        {
            get { return GetValue(() => Components); }
            set { SetValue(() => Components, value); }
        }

        public IList<ComponentRowViewModel> SelectedComponents
        {
            get { return GetValue(() => SelectedComponents, () => new List<ComponentRowViewModel>()); }
            set { SetValue(() => SelectedComponents, value); }
        }

        /// <summary>
        /// The temporary command's duration, in seconds.
        /// </summary>
        public double TemporaryTime
        {
            get { return GetValue(() => TemporaryTime); }
            set { SetValue(() => TemporaryTime, value); }
        }

        public ICommand TemporaryCommand
        {
            get { return CommandProvider.Get("TemporaryCommand", () => Temporary()); }
        }

        /// <summary>
        /// The components, then their states.
        /// </summary>
        public IObservable<IList<ComponentRowViewModel>> LoadComponents()
        {
            return this.Run(new LoadGenericListQuery(RenvenorContext, componentType).Execute()
                .Do(BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadComponents"))
                .Select(response => (IList<ComponentRowViewModel>)((response as ArrayOfSmartLinkDataRowDTO)?.Items ?? new Entities.SmartLinkDataRow[0])
                    .Select(row => new ComponentRowViewModel(new GenericInfo(row))).ToList())
                .Do(components => Components = components)
                .SelectMany(components => LoadStates().Select(_ => components)));
        }

        /// <summary>
        /// The states of the listed components, each given to its row.
        /// </summary>
        public IObservable<IList<ComponentStateInfo>> LoadStates()
        {
            var components = Components ?? new List<ComponentRowViewModel>();
            return new LoadComponentStatesByIdsQuery(components.Select(component => int.Parse(component.Info.ID)), RenvenorContext, false).Execute()
                .AttachErrorHandling(this)
                .Select(responses => (IList<ComponentStateInfo>)responses.OfType<ArrayOfSmartLinkDataRowDTO>()
                    .SelectMany(rows => rows.Items).Select(row => new ComponentStateInfo(row)).ToList())
                .Do(states =>
                {
                    foreach (var component in components)
                    {
                        component.State = states.FirstOrDefault(state => state.ID == component.Info.ID) ?? component.State;
                    }
                });
        }

        /// <summary>
        /// The temporary command on each selected component, then the states read again.
        /// </summary>
        public IObservable<IList<ComponentStateInfo>> Temporary()
        {
            return this.Run(SelectedComponents.ToList().ToObservable()
                .SelectMany(component => new UnlockTemporaryTimeComponentCommand(TemporaryTime, componentType.ToString(), id: int.Parse(component.Info.ID)).Apply(this)
                    .AttachErrorHandling(this).DefaultIfEmpty())
                .ToList()
                .SelectMany(_ => LoadStates()));
        }
    }
}
