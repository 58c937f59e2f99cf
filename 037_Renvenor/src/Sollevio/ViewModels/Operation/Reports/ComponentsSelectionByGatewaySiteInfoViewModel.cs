/*
 * Lets a report step pick components of type T grouped by gateway site info. Init loads the site
 * infos from the context, sorts them by description and wraps each in a selection view model that
 * loads its own items through the derived class's query. The step is valid once any selected site
 * has a selected item. CanGoToNextStep re-checks that whenever the site list, a site's items or an
 * item selection changes. Setting IsAllSelected pushes the value to every site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.ComponentModel;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Components;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public abstract class ComponentsSelectionByGatewaySiteInfoViewModel<T> : ComponentListTypeViewModelBase
    {
        /// <summary>
        /// Derived classes supply the per-site query; each site view model receives it as a
        /// delegate to load its items.
        /// </summary>
        protected abstract IObservable<IEnumerable<T>> GetComponentsByGatewaySiteInfo(GatewaySiteInfo gatewaySiteInfo);

        public bool IsAllSelected
        {
            get { return GetValue(() => IsAllSelected, () => false); }
            set { SetValue(() => IsAllSelected, value); }
        }

        public IEnumerable<GatewaySiteInfoComponentsSelectionViewModel<T>> GatewaySiteInfos
        {
            get { return GetValue(() => GatewaySiteInfos, () => null); }
            private set { SetValue(() => GatewaySiteInfos, value); }
        }

        public override IObservable<Unit> Init
        {
            get
            {
                // Busy is raised as soon as the property is read and cleared when the site list
                // arrives.
                IsBusy = true;
                return RenvenorContext.GetGatewaySiteInfos
                    .AttachErrorHandling(this)
                    .Do(_ => IsBusy = false)
                    .Do(items => GatewaySiteInfos = items
                                                        .OrderBy(x => x.Description)
                                                        .Select(x => new GatewaySiteInfoComponentsSelectionViewModel<T>(x, GetComponentsByGatewaySiteInfo))
                                                        .ToList())
                    .SelectUnit();
            }
        }

        public override IObservable<bool> CanGoToNextStep
        {
            get
            {
                // StartWith covers a list set before subscribing, and the null filter skips the
                // time before Init. The throttle folds bursts, so three changes within 50 ms give
                // one IsValid check.
                return this
                    .ObserveProperty(() => GatewaySiteInfos)
                    .StartWith(GatewaySiteInfos)
                    .Where(x => x != null)
                    .SelectMany(gatewaySiteInfos => gatewaySiteInfos
                        .Select(g => Observable.Merge(
                                g.ObserveItemsSelection,
	                            g.ObserveProperty(() => g.Items).SelectUnit()))
	                        .Merge()
	                        .Throttle(TimeSpan.FromMilliseconds(50)))
                    .Select(_ => IsValid)
                    .StartWith(IsValid);
            }
        }

        public IEnumerable<T> SelectedItems
        {
            get
            {
                if (GatewaySiteInfos == null)
                {
                    // Before Init there are no sites, so the result is empty rather than null.
                    return new List<T>();
                }
                // Items under an unselected site are left out, even when the items themselves are
                // checked.
                return GatewaySiteInfos
                    .Where(gsi => gsi.IsSelected && gsi.Items != null)
                    .SelectMany(gsi => gsi.Items)
                    .Where(i => i.IsSelected)
                    .Select(i => i.Model);
            }
        }

        public bool IsValid
        {
            get
            {
                // Uses the same filter as SelectedItems, so this is true exactly when
                // SelectedItems has an element.
                return GatewaySiteInfos != null &&
                       GatewaySiteInfos
                           .Where(gsi => gsi.IsSelected && gsi.Items != null)
                           .SelectMany(gsi => gsi.Items)
                           .Any(al => al.IsSelected);
            }
        }

        protected ComponentsSelectionByGatewaySiteInfoViewModel()
        {
            // The null check drops toggles made before the sites load, and the subscription lives
            // as long as HardDisposable.
            this.ObserveProperty(() => IsAllSelected)
                .Where(_ => GatewaySiteInfos != null)
                .Do(isAllSelected => GatewaySiteInfos.ForEach(gsi => gsi.IsSelected = isAllSelected))
                .Subscribe()
                .DisposeWith(HardDisposable);
        }
    }
}
