/*
 * Paged async view model that grows one ObservableCollection as pages arrive and publishes status
 * and value through BehaviorSubjects. Refresh and SilentRefresh both call Subscribe. The private
 * handlers record a page's count, append its items, hand back the whole collection instead of the
 * page, and push Empty, Value or Error status. Clear resets the collection and page counters for a
 * fresh load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Indeed.ViewModels
{
    public sealed partial class AsyncPagedDataViewModel<T> : IAsyncPagedDataViewModel<T>
    {
        #region Private Fields

        private ObservableCollection<T> collection = new ObservableCollection<T>();
        /// <summary>
        /// Starts at Initialized, and new Status subscribers get the latest status at once.
        /// </summary>
        private readonly BehaviorSubject<AsyncDataStatus> statusSubject = 
            new BehaviorSubject<AsyncDataStatus>(AsyncDataStatus.Initialized);
                                                
        /// <summary>
        /// Seeded with the Empty sentinel, which Value filters out, so subscribers see nothing
        /// until a real value is pushed.
        /// </summary>
        private readonly BehaviorSubject<AsyncDataViewModelValue<IEnumerable<T>>> valueSubject =
            new BehaviorSubject<AsyncDataViewModelValue<IEnumerable<T>>>(AsyncDataViewModelValue<IEnumerable<T>>.Empty);

        /// <summary>
        /// Takes two int values and returns one page's async data.
        /// </summary>
        private Func<int, int, IAsyncData<IEnumerable<T>>> factory = null;
        private Func<IEnumerable<T>, bool> emptyPredicate = null;

        private bool isBusy = false;
        private int currentPage = 0;
        private int pageSize = 10;

        /// <summary>
        /// Holds -1 until OnNextDataArrive stores a page's item count; Clear sets it back to -1.
        /// </summary>
        private int lastCount = -1;

        #endregion


        public AsyncPagedDataViewModel(
            Func<int, int, IAsyncData<IEnumerable<T>>> factory,
            Func<IEnumerable<T>, bool> emptyPredicate = null)
        {
            this.factory = factory;
            // A null predicate is replaced by one that never reports a page as empty.
            this.emptyPredicate = emptyPredicate ?? (_ => false);
        }

        #region IAsyncDataViewModel Members


        IObservable<IEnumerable<T>> IAsyncDataViewModel<IEnumerable<T>>.Value
        {
            get
            {
                return valueSubject
                       .Where(v => v != AsyncDataViewModelValue<IEnumerable<T>>.Empty)
                       .Select(v => v.Value);
            }
        }

        IObservable<AsyncDataStatus> IAsyncDataViewModel.Status { get { return statusSubject; } }

        IObservable<object> IAsyncDataViewModel.ValueAsObject
        {
            // Select(a => a) widens each IEnumerable<T> to object.
            get { return ((IAsyncDataViewModel<IEnumerable<T>>)this).Value.Select(a => a); }
        }

        void IAsyncDataViewModel.Refresh()
        {
            this.Subscribe();
        }

        void IAsyncDataViewModel.SilentRefresh()
        {
            this.Subscribe();
        }
        #endregion

        #region IAsyncPagedDataViewModel Members

        void IAsyncPagedDataViewModel<T>.Clear()
        {
            // A new instance is made rather than clearing the old one, so code holding the old
            // collection keeps its items.
            collection = new ObservableCollection<T>();
            currentPage = 0;
            lastCount = -1;
        }

        int IAsyncPagedDataViewModel<T>.PageSize
        {
            get { return this.pageSize; }
            set { this.pageSize = value; }
        }
        #endregion


        void OnNextDataArrive(IEnumerable<T> a) { lastCount = a.Count(); }

        private void DataArrive(IEnumerable<T> a) { collection.AddRange(a); }

        /// <summary>
        /// Ignores the page passed in and returns the whole accumulated collection.
        /// </summary>
        private IEnumerable<T> DataGether(IEnumerable<T> a) { return collection; }

        private void DataGetted(IEnumerable<T> v) { statusSubject.OnNext(AsyncDataStatus.Empty); }

        private void DataFilled(IEnumerable<T> v)
        {
            statusSubject.OnNext(AsyncDataStatus.Value);
        }

        private void Stabilize()
        {
            this.isBusy = false;
        }

        private void ErrorInData(Exception err)
        {
            this.statusSubject.OnNext(AsyncDataStatus.Error);
        }
    }
}
