/*
 * On subscribe, sets status to Updating, then maps each value of the dependentTo view model
 * through factory. Each result is published, and the status is set using emptyPredicate with the
 * Empty and Value setters. A failure sets Error and is then swallowed by Catch, so the observer
 * sees completion instead of the exception.
 */
using System;
using System.Reactive.Linq;

namespace Indeed.ViewModels
{
    internal sealed partial class DependentAsyncDataViewModel<T, TResult>
    {
        /// <summary>
        /// Loads the source view model, then runs the factory on each of its values.
        /// </summary>
        IDisposable IObservable<TResult>.Subscribe(IObserver<TResult> observer)
        {
            statusSubject.OnNext(AsyncDataStatus.Updating);

            return dependentTo
                .SelectMany(factory)
                .Do(v => valueSubject.OnNext(new AsyncDataViewModelValue<TResult>(v)))
                .If(emptyPredicate,
                    v => statusSubject.OnNext(AsyncDataStatus.Empty),
                    v => statusSubject.OnNext(AsyncDataStatus.Value))
                .Do(_ => { }, err => statusSubject.OnNext(AsyncDataStatus.Error))
                .Catch(Observable.Empty<TResult>())
                .Subscribe(observer);
        }
    }
}
