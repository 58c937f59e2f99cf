/*
 * View model for asynchronously loaded data. It keeps the latest value and the load status in
 * BehaviorSubjects, so a new subscriber gets the current state at once. A shared sentinel marks
 * "no value yet": the typed Value stream skips it, while ValueAsObject passes it on. SilentRefresh
 * pushes fresh values without changing the status, and the Empty, HasValue and HasError helpers
 * map outcomes to statuses.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Indeed.DataStorage;

namespace Indeed.ViewModels
{
    internal class AsyncDataViewModelValue<T>
    {
        private T value;
        public T Value
        {
            get { return value; }
            set { this.value = value; }

        }

        public AsyncDataViewModelValue(T value)
        {
            Value = value;
        }

        /// <summary>
        /// The sentinel is filtered by reference, so a new wrapper that holds default(T) still
        /// reaches Value subscribers.
        /// </summary>
        internal static readonly AsyncDataViewModelValue<T> Empty = new AsyncDataViewModelValue<T>(default(T));
    }

    public sealed partial class AsyncDataViewModel<T> : IAsyncDataViewModel<T>
    {
        private readonly Func<IAsyncData<T>> factory;
        private readonly Func<T, bool> emptyPredicate;

        /// <summary>
        /// The status starts at Initialized and is replayed to each new subscriber.
        /// </summary>
        private BehaviorSubject<AsyncDataStatus> statusSubject = new BehaviorSubject<AsyncDataStatus>(AsyncDataStatus.Initialized);
        private BehaviorSubject<AsyncDataViewModelValue<T>> valueSubject = new BehaviorSubject<AsyncDataViewModelValue<T>>(AsyncDataViewModelValue<T>.Empty);
        
        public AsyncDataViewModel(Func<IAsyncData<T>> factory, Func<T, bool> emptyPredicate = null)
        {
            this.factory = factory;
            // With no predicate given, no value is treated as empty.
            this.emptyPredicate = emptyPredicate ?? (_ => false);
        }

        ~AsyncDataViewModel()
        {
            statusSubject.Dispose();
            valueSubject.Dispose();
        }

        bool isBusy = false;

        System.IObservable<object> IAsyncDataViewModel.ValueAsObject
        {
            // Includes the sentinel, so subscribers see default(T) as an object before any load.
            get { return valueSubject.Select(v => v.Value as object); }
        }

        System.IObservable<AsyncDataStatus> IAsyncDataViewModel.Status
        {
            get { return statusSubject; }
        }

        System.IObservable<T> IAsyncDataViewModel<T>.Value
        {
            get { return valueSubject.Where(v => v != AsyncDataViewModelValue<T>.Empty).Select(v => v.Value); }
        }

        void IAsyncDataViewModel.Refresh()
        {
            this.Subscribe();
        }

        void IAsyncDataViewModel.SilentRefresh()
        {
            // Only onNext is handled, and statusSubject is left unchanged.
            factory().Subscribe(v => valueSubject.OnNext(new AsyncDataViewModelValue<T>(v)));
        }

        void Empty(T v)       => statusSubject.OnNext(AsyncDataStatus.Empty);
        void HasValue(T v)    => statusSubject.OnNext(AsyncDataStatus.Value);
        void HasError(Exception err) => statusSubject.OnNext(AsyncDataStatus.Error);
    }
}
