/*
 * Presents a collection that is available at once through the async data view model interfaces.
 * Each subscription calls the collection function again, publishes the result to the value
 * subject, sets the status to Empty or Value by the predicate, and gives the value to the
 * subscriber. Refresh, SilentRefresh and every refreshOn signal run the same load with no
 * observer.
 */
using System;
using System.Collections;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Indeed.ViewModels
{
    /// <summary>
    /// View model over a collection that is at hand: each load reads the collection function again,
    /// and every item of refreshOn reloads it.
    /// </summary>
    internal sealed class CollectionViewModel<T> : IAsyncDataViewModel<T> where T : IEnumerable
    {
        private readonly Func<T> collection;
        private readonly Func<T, bool> emptyPredicate;

        /// <summary>
        /// BehaviorSubject replays the latest status to new subscribers. It starts at Initialized,
        /// and this class only ever moves it to Empty or Value.
        /// </summary>
        private readonly BehaviorSubject<AsyncDataStatus> statusSubject = new BehaviorSubject<AsyncDataStatus>(AsyncDataStatus.Initialized);
        /// <summary>
        /// Empty marks "not loaded yet". Value filters it out, but ValueAsObject does not, so its
        /// subscribers get Empty's Value straight away.
        /// </summary>
        private readonly BehaviorSubject<AsyncDataViewModelValue<T>> valueSubject = new BehaviorSubject<AsyncDataViewModelValue<T>>(AsyncDataViewModelValue<T>.Empty);

        public CollectionViewModel(Func<T> collection, Func<T, bool> emptyPredicate, IObservable<Unit> refreshOn)
        {
            this.collection = collection;
            this.emptyPredicate = emptyPredicate;

            // Without refreshOn, the collection is read again only on Refresh, SilentRefresh or a
            // new subscription.
            if (refreshOn != null)
                refreshOn.Subscribe(_ => ((IAsyncDataViewModel)this).Refresh());
        }

        IObservable<T> IAsyncDataViewModel<T>.Value
        {
            get { return valueSubject.Where(v => v != AsyncDataViewModelValue<T>.Empty).Select(v => v.Value); }
        }

        IObservable<AsyncDataStatus> IAsyncDataViewModel.Status
        {
            get { return statusSubject; }
        }

        IObservable<object> IAsyncDataViewModel.ValueAsObject
        {
            get { return valueSubject.Select(v => (object)v.Value); }
        }

        void IAsyncDataViewModel.Refresh()
        {
            // Subscribing with no observer reloads and republishes; Refresh and SilentRefresh
            // behave the same here.
            this.Subscribe();
        }

        void IAsyncDataViewModel.SilentRefresh()
        {
            this.Subscribe();
        }

        IDisposable IObservable<T>.Subscribe(IObserver<T> observer)
        {
            // The collection function runs on every subscription, so two subscribers read it
            // twice.
            var value = collection();
            // The value is published before the status, so anything reacting to the new status
            // finds the new value already in place.
            valueSubject.OnNext(new AsyncDataViewModelValue<T>(value));
            statusSubject.OnNext(emptyPredicate(value) ? AsyncDataStatus.Empty : AsyncDataStatus.Value);

            // Observable.Return gives this observer the single value and then completes.
            return Observable.Return(value).Subscribe(observer);
        }
    }
}
