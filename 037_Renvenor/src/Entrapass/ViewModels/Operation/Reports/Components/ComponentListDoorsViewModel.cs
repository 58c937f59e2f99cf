/*
 * Loads every door once, keeps either the elevator cabs or the other doors sorted by description
 * and wraps each in a checkable row. CanGoToNextStep turns true as soon as any row is checked and
 * false when none is.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    /// <summary>
    /// Door list (the regular doors, or the elevator cabs) where each row can be checked, with a stream
    /// telling whether the report can go on.
    /// </summary>
    public class ComponentListDoorsViewModel : ComponentListTypeViewModelBase
    {
        /// <summary>
        /// Regular keeps the doors whose IsElevator is false; Cab keeps those whose IsElevator is
        /// true.
        /// </summary>
        private readonly DoorOrCabType doorOrCabType;

        public ComponentListDoorsViewModel(DoorOrCabType doorOrCabType = DoorOrCabType.Regular)
        {
            this.doorOrCabType = doorOrCabType;
        }

        public IEnumerable<SelectableViewModel<LightComponentOfDoorInfo>> Items
        {
            // Null until the query in Init returns; SelectedItems and CanGoToNextStep use null to
            // mean not loaded.
            get { return GetValue<IEnumerable<SelectableViewModel<LightComponentOfDoorInfo>>>(() => Items, () => null); }
            private set { SetValue(() => Items, value); }
        }

        public IEnumerable<LightComponentOfDoorInfo> SelectedItems
        {
            get
            {
                // Lazy: each enumeration reads the check boxes as they are at that moment.
                return Items != null
                    ? Items.Where(item => item.IsSelected).Select(i => i.Model)
                    : new List<LightComponentOfDoorInfo>();
            }
        }

        public override IObservable<System.Reactive.Unit> Init
        {
            get
            {
                // Each read of Init sets IsBusy at once and builds a new query.
                IsBusy = true;

                // IsBusy is cleared and Items set only when a result arrives.
                return new LoadDoorsQuery(RenvenorContext).Execute().AttachErrorHandling(this)
                    .Do(_ => IsBusy = false)
                    .Do(doors => Items = doors.Where(door => door.IsElevator == (doorOrCabType == DoorOrCabType.Cab))
                        .OrderBy(x => x.Description).Select(x => new SelectableViewModel<LightComponentOfDoorInfo> { Model = x }).ToList())
                    .SelectUnit();
            }
        }

        public override IObservable<bool> CanGoToNextStep
        {
            get
            {
                // StartWith(Items) covers a list loaded before subscribing. Each new list
                // subscribes to every row's IsSelected, and the inner StartWith forces a first
                // evaluation. Any change then recomputes Any over the current Items. Example: with
                // three rows, checking the second emits true, and unchecking it emits false.
                return this.ObserveProperty(() => Items)
                    .StartWith(Items)
                    .Where(x => x != null)
                    .SelectMany(x => Observable.Merge(x.Select(i => i.ObserveProperty(() => i.IsSelected))).StartWith(false))
                    .Select(_ => Items.Any(i => i.IsSelected));
            }
        }
    }
}
