/*
 * Wraps one gateway site as a selectable item whose child items of type T load lazily: the first
 * time the site is selected, the given factory is called with the site and its result becomes
 * Items. IsAllSelected starts true and is copied onto every child whenever it changes, and a new
 * Items set is fully selected while it is true. ObserveItemsSelection signals when a child becomes
 * selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Indeed.Utils;
using System;
using System.ComponentModel;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public class GatewaySiteInfoComponentsSelectionViewModel<T> : SelectableViewModel<GatewaySiteInfo>
    {
        public bool IsAllSelected
        {
            get { return GetValue(() => IsAllSelected, true); }
            set { SetValue(() => IsAllSelected, value); }
        }

        public IEnumerable<SelectableViewModel<T>> Items
        {
            get { return GetValue(() => Items, (IEnumerable<SelectableViewModel<T>>)null); }
            private set { SetValue(() => Items, value); }
        }

        public IObservable<Unit> ObserveItemsSelection
        {
            get
            {
                // StartWith covers an Items set assigned before subscribing; each set's selection
                // changes are merged and throttled by 50 ms, so a burst such as select-all yields
                // only its last value, and only a true value passes.
                return this.ObserveProperty(() => Items).StartWith(Items)
                    .Where(x => x != null)
                    .SelectMany(items => items.Select(x => x.ObserveProperty(() => x.IsSelected))
                                           .Merge()
                                           .Throttle(TimeSpan.FromMilliseconds(50)))
                    .Where(isSelected => isSelected)
                    .SelectUnit();
            }
        }

        public GatewaySiteInfoComponentsSelectionViewModel(GatewaySiteInfo model, Func<GatewaySiteInfo, IObservable<IEnumerable<T>>> componentFactory)
        {
            Model = model;
            this.ObserveProperty(() => Items)
                .Where(x => Items != null && IsAllSelected)
                .Do(items => items.ForEach(i => i.IsSelected = IsAllSelected))
                .Subscribe()
                .DisposeWith(HardDisposable);

            this.ObserveProperty(() => IsAllSelected)
                .Where(isAllSelected => Items != null)
                .Do(isAllSelected => Items.ForEach(i => i.IsSelected = isAllSelected))
                .Subscribe()
                .DisposeWith(HardDisposable);

            // Take(1) makes the factory run only on the first selection; deselecting and
            // reselecting the site doesn't reload.
            this.ObserveProperty(() => IsSelected)
                .Where(isSelected => isSelected)
                .Take(1)
                .SelectMany(a => componentFactory(Model))
                .Do(items => Items = items.Select(x => new SelectableViewModel<T> { Model = x }).ToList())
                .Subscribe()
                .DisposeWith(HardDisposable);
        }
    }
}
