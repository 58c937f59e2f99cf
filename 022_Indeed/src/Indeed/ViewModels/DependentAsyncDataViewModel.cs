/*
 * Exposes an async result that depends on another view model, publishing status and value through
 * two behavior subjects. These subjects start as Initialized and Empty, so a new subscriber always
 * gets a current value. Refresh and SilentRefresh both call Subscribe.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Indeed.ViewModels
{
    internal sealed partial class DependentAsyncDataViewModel<T, TResult> : IAsyncDataViewModel<TResult>
    {
        private readonly Func<T, IAsyncData<TResult>> factory;
        private readonly Func<TResult, bool> emptyPredicate;
        private readonly IAsyncDataViewModel<T> dependentTo;

        private BehaviorSubject<AsyncDataStatus> statusSubject = new BehaviorSubject<AsyncDataStatus>(AsyncDataStatus.Initialized);
        /// <summary>
        /// Starting at the Empty instance keeps the typed Value stream silent until a real value is
        /// pushed.
        /// </summary>
        private BehaviorSubject<AsyncDataViewModelValue<TResult>> valueSubject = new BehaviorSubject<AsyncDataViewModelValue<TResult>>(AsyncDataViewModelValue<TResult>.Empty);

        public DependentAsyncDataViewModel(IAsyncDataViewModel<T> dependentTo, Func<T, IAsyncData<TResult>> factory, Func<TResult, bool> emptyPredicate = null)
        {
            this.factory = factory;
            // When no predicate is given, no result is treated as empty.
            this.emptyPredicate = emptyPredicate ?? (_ => false);
            this.dependentTo = dependentTo;
        }

        ~DependentAsyncDataViewModel()
        {
            statusSubject.Dispose();
            valueSubject.Dispose();
        }
        
        #region IAsyncDataViewModel<TResult> Members

        IObservable<TResult> IAsyncDataViewModel< TResult>.Value
        {
            get
            {
                // Compares each value against the Empty instance, so only values pushed after
                // construction reach subscribers of the typed stream.
                return valueSubject
                        .Where(v => (v != AsyncDataViewModelValue<TResult>.Empty))
                        .Select(v => v.Value);
            }
        }

        IObservable<AsyncDataStatus> IAsyncDataViewModel.Status
        {
            get
            {
                return statusSubject;
            }
        }
        
        IObservable<object> IAsyncDataViewModel.ValueAsObject
        {
            get
            {
                // Unlike Value, this does not skip the Empty instance, so a new subscriber first
                // receives Empty's Value boxed as an object.
                return valueSubject
                        .Select(v => (object)v.Value);
                   
            }
        }

        void IAsyncDataViewModel.Refresh()
        {
            this.Subscribe();
        }

        /// <summary>
        /// SilentRefresh runs the same Subscribe call as Refresh.
        /// </summary>
        void IAsyncDataViewModel.SilentRefresh()
        {
            this.Subscribe();
        }

        #endregion
    }
}
