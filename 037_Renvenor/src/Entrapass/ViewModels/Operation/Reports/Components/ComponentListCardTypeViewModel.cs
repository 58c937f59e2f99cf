/*
 * Holds the selectable card-type list for a report and tracks whether any entry is selected. Init
 * loads the card types, sorts them by description and wraps each in a SelectableViewModel.
 * CanGoToNextStep watches the items' selection flags, and the constructor pushes the select-all
 * flag onto every loaded item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class ComponentListCardTypeViewModel : ComponentListTypeViewModelBase
    {
        public bool IsAllSelected
        {
            get { return GetValue(() => IsAllSelected, () => false); }
            set { SetValue(() => IsAllSelected, value); }
        }

        public IEnumerable<SelectableViewModel<CardTypeDataRowInfo>> Items
        {
            get { return GetValue<IEnumerable<SelectableViewModel<CardTypeDataRowInfo>>>(() => Items, () => null); }
            private set { SetValue(() => Items, value); }
        }

        public IEnumerable<CardTypeDataRowInfo> SelectedItems
        {
            get
            {
                // Deferred, so it reflects the flags at enumeration time. Before Init has set
                // Items it yields an empty list.
                return Items != null
                    ? Items.Where(item => item.IsSelected).Select(i => i.Model)
                    : new List<CardTypeDataRowInfo>();
            }
        }

        public override IObservable<System.Reactive.Unit> Init
        {
            get
            {
                // Set when the property is read, not on subscribe, and cleared only once the card
                // types arrive.
                IsBusy = true;

                return RenvenorContext.GetCardTypes.AttachErrorHandling(this)
                    .Do(_ => IsBusy = false)
                    .Do(items => Items = items.OrderBy(x => x.Description).Select(x => new SelectableViewModel<CardTypeDataRowInfo>
                    {
                        Model = x
                    }).ToList())
                    .SelectUnit();
            }
        }

        public override IObservable<bool> CanGoToNextStep
        {
            get
            {
                // The current Items and each later replacement start a new merge of the items'
                // IsSelected changes. Every emission rechecks the current Items.
                var selectionChanged = this.ObserveProperty(() => Items)
                    .StartWith(Items)
                    .Where(x => x != null)
                    .SelectMany(x => Throttle(x))
                    .Select(_ => ContainsAtLeastOneSelectedItem());

                // A synchronous first value gives subscribers a state before any selection
                // changes.
                return selectionChanged.StartWith(Items != null && Items.Any(i => i.IsSelected));
            }
        }

        public ComponentListCardTypeViewModel()
        {
            this.ObserveProperty(() => IsAllSelected)
                .Where(_ => Items != null)
                .Do(isAllSelected => Items.ForEach(i => i.IsSelected = isAllSelected))
                .Subscribe()
                .DisposeWith(HardDisposable);
        }

        private IObservable<bool> Throttle(IEnumerable<SelectableViewModel<CardTypeDataRowInfo>> x)
        {
            // The 50 ms quiet window turns a select-all over many items into one recheck.
            return Observable.Merge(Items.Select(i => i.ObserveProperty(() => i.IsSelected))).Throttle(TimeSpan.FromMilliseconds(50));
        }

        private bool ContainsAtLeastOneSelectedItem()
        {
            return Items.Any(i => i.IsSelected);
        }
    }
}
