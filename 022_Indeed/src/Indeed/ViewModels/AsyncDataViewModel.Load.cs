using System;
using System.Reactive.Linq;

namespace Indeed.ViewModels
{
    public sealed partial class AsyncDataViewModel<T>
    {
        /// <summary>
        /// Loads through the factory: Updating first, then the value and Empty or Value, or Error.
        /// A subscription made while a load runs completes at once without a value.
        /// </summary>
        IDisposable IObservable<T>.Subscribe(IObserver<T> observer)
        {
            if (isBusy)
                return Observable.Empty<T>().Subscribe(observer);

            isBusy = true;
            statusSubject.OnNext(AsyncDataStatus.Updating);

            return factory()
                .Do(v => valueSubject.OnNext(new AsyncDataViewModelValue<T>(v)))
                .If(emptyPredicate, Empty, HasValue)
                .Do(_ => { }, HasError)
                .Catch(Observable.Empty<T>())
                .Finally(() => isBusy = false)
                .Subscribe(observer);
        }
    }
}
