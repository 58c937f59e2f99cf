/*
 * Implements the view model builder as stateless factory methods. Each method passes its arguments
 * unchanged to the constructor of one concrete async data view model: collection, single result,
 * paged, dependent or projected. Because no state is held, one instance can build any number of
 * view models.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive;

namespace Indeed.ViewModels
{
   internal sealed class AsyncDataViewModelBuilder : IAsyncDataViewModelBuilder
   {
      IAsyncDataViewModel<T> IAsyncDataViewModelBuilder.FromCollection<T>(Func<T> collection,
         Func<T, bool> emptyPredicate, IObservable<Unit> refreshOn)
      {
         // refreshOn may arrive as null, since the interface gives it that default, and it is
         // passed through unchanged.
         return new CollectionViewModel<T>(collection, emptyPredicate, refreshOn);
      }

      IAsyncDataViewModel<T> IAsyncDataViewModelBuilder.Execute<T>(Func<IAsyncData<T>> factory,
         Func<T, bool> emptyPredicate)
      {
         return new AsyncDataViewModel<T>(factory, emptyPredicate);
      }

      IAsyncPagedDataViewModel<T> IAsyncDataViewModelBuilder.WithPaging<T>(Func<int, int, IAsyncData<IEnumerable<T>>> factory, Func<IEnumerable<T>, bool> emptyPredicate)
      {
         return new AsyncPagedDataViewModel<T>(factory, emptyPredicate);
      }

      IAsyncDataViewModel<TResult> IAsyncDataViewModelBuilder.DependentSource<T, TResult>(IAsyncDataViewModel<T> viewModel, Func<T, IAsyncData<TResult>> factory, Func<TResult, bool> emptyPredicate)
      {
         return new DependentAsyncDataViewModel<T, TResult>(viewModel, factory, emptyPredicate);
      }

      /// <summary>
      /// A two-argument call binds to the overload below, because C# prefers a candidate that needs
      /// no default argument. An explicit null predicate passed here goes through unchanged rather
      /// than being replaced.
      /// </summary>
      IAsyncDataViewModel<TResult> IAsyncDataViewModelBuilder.Project<T, TResult>(IAsyncDataViewModel<T> viewModel, Func<T, TResult> selector, Func<TResult, bool> emptyPredicate)
      {
         return new ProjectedAsyncDataViewModel<T, TResult>(viewModel, selector, emptyPredicate);
      }

	  /// <summary>
	  /// Without a predicate, the projected model's two-argument constructor supplies v =&gt;
	  /// false, so that model never reports Empty.
	  /// </summary>
	  IAsyncDataViewModel<TResult> IAsyncDataViewModelBuilder.Project<T, TResult>(IAsyncDataViewModel<T> viewModel, Func<T, TResult> selector)
	  {
         return new ProjectedAsyncDataViewModel<T, TResult>(viewModel, selector);
	  }
   }
}
