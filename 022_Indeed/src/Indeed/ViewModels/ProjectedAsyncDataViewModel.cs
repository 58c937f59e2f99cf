/*
 * Derives a view model from another by mapping the source values through a selector and reporting
 * Empty or Value from each projected result. Status passes through the source's other states but
 * drops the source's own Empty and Value. Those two come instead from a BehaviorSubject that the
 * projection feeds and that starts at Initialized. Refresh and SilentRefresh both end in a
 * handler-less subscription to the source model.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Indeed.ViewModels
{
   internal sealed class ProjectedAsyncDataViewModel<T, TResult> : IAsyncDataViewModel<TResult>
   {
      public ProjectedAsyncDataViewModel(IAsyncDataViewModel<T> viewModel, Func<T, TResult> selector)
         : this(viewModel, selector, v => false)
      {
      }

      public ProjectedAsyncDataViewModel(IAsyncDataViewModel<T> viewModel, Func<T, TResult> selector, Func<TResult, bool> emptyPredicate)
      {
         this.viewModel = viewModel;
         this.selector = selector;
         this.emptyPredicate = emptyPredicate;
      }

      IObservable<TResult> IAsyncDataViewModel<TResult>.Value
      {
         get
         {
            // Each projected value is tested with emptyPredicate; with the default v => false
            // every value reports Value. For example, a selector giving a count with predicate c
            // => c == 0 reports Empty for 0.
            return viewModel.Value.Select(selector).If(emptyPredicate, v=>statusSubject.OnNext(AsyncDataStatus.Empty), v=>statusSubject.OnNext(AsyncDataStatus.Value));
         }
      }

      IObservable<AsyncDataStatus> IAsyncDataViewModel.Status
      {
         // Empty and Value therefore come only from the projection, while states such as Updating
         // and Error come from the source.
         get { return viewModel.Status.Where(e => e != AsyncDataStatus.Empty && e != AsyncDataStatus.Value)
			 .Merge(statusSubject);
      }}

	  IObservable<object> IAsyncDataViewModel.ValueAsObject
      {
         get { return ((IAsyncDataViewModel<TResult>)this).Value.Select(v => (object)v); }
      }

	  IDisposable IObservable<TResult>.Subscribe(IObserver<TResult> observer)
	  {
		  return viewModel.Subscribe();
	  }

	  void IAsyncDataViewModel.Refresh()
	  {
		  ((IObservable<TResult>)this).Subscribe();
	  }

	  void IAsyncDataViewModel.SilentRefresh()
	  {
		  ((IObservable<TResult>)this).Subscribe();
	  }

      private readonly Func<TResult, bool> emptyPredicate;
      /// <summary>
      /// A BehaviorSubject replays its latest state, so a new Status subscriber immediately sees
      /// Initialized or the last projected status.
      /// </summary>
      private readonly BehaviorSubject<AsyncDataStatus> statusSubject = new BehaviorSubject<AsyncDataStatus>(AsyncDataStatus.Initialized);
	
	private readonly IAsyncDataViewModel<T> viewModel = null;
private readonly Func<T, TResult> selector = null;
   }
}
