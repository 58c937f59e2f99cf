using System;
using System.Collections.Generic;
using System.Reactive.Linq;

namespace Indeed.ViewModels
{
    public sealed partial class AsyncPagedDataViewModel<T>
    {
        /// <summary>
        /// Loads the next page and publishes every item loaded so far. Once a page came back
        /// shorter than the page size, or while a load runs, it completes at once without a value.
        /// </summary>
        IDisposable IObservable<IEnumerable<T>>.Subscribe(IObserver<IEnumerable<T>> observer)
        {
            if (isBusy || (lastCount != -1 && lastCount < pageSize))
                return Observable.Empty<IEnumerable<T>>().Subscribe(observer);

            isBusy = true;
            statusSubject.OnNext(AsyncDataStatus.Updating);

            return factory(currentPage++, pageSize)
                .Do(OnNextDataArrive)
                .Do(DataArrive)
                .Select(DataGether)
                .Do(v => valueSubject.OnNext(new AsyncDataViewModelValue<IEnumerable<T>>(v)))
                .If(emptyPredicate, DataGetted, DataFilled)
                .Do(_ => { }, ErrorInData)
                .Catch(Observable.Empty<IEnumerable<T>>())
                .Finally(Stabilize)
                .Subscribe(observer);
        }
    }
}
