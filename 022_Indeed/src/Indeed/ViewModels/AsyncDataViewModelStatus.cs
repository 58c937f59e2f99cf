/*
 * Defines the contracts for asynchronously loaded view model data. AsyncDataStatus lists the
 * states a load reports, and IAsyncDataViewModel exposes status and value as observables plus two
 * refresh methods. The generic form is itself observable of its value type.
 * IAsyncDataViewModelBuilder creates models from a collection, a factory, a paging factory taking
 * two ints, another model's value, or a projection of another model. IAsyncDataViewModelProvider
 * hands out models by name, and the paged form adds a page size and Clear.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;

namespace Indeed.ViewModels
{
   public enum AsyncDataStatus
   {
      Initialized,
      Empty,
      Error,
      Updating,
      Value
   }

   public interface IAsyncDataViewModel
   {
      IObservable<AsyncDataStatus> Status { get; }
      IObservable<object> ValueAsObject { get; }

      void Refresh();
      void SilentRefresh();
   }

   public interface IAsyncDataViewModelProvider
   {
	   IAsyncDataViewModel<T> Get<T>(string name, Func<IAsyncDataViewModel<T>> factory);
      IAsyncDataViewModel<T> Get<T>(string name, Func<IAsyncDataViewModelBuilder, IAsyncDataViewModel<T>> viewModelbuilder);
   }

   public interface IAsyncDataViewModel<T> : IAsyncDataViewModel, IObservable<T>
   {
      IObservable<T> Value { get; }
   }


   public interface IAsyncDataViewModelBuilder
   {
      /// <summary>
      /// T must be enumerable, and refreshOn is optional with a null default.
      /// </summary>
      IAsyncDataViewModel<T> FromCollection<T>(Func<T> collection,
                                               Func<T, bool> emptyPredicate,
                                               IObservable<Unit> refreshOn = null) where T : System.Collections.IEnumerable;
      IAsyncDataViewModel<T> Execute<T>(Func<IAsyncData<T>> factory, Func<T, bool> emptyPredicate = null);
      /// <summary>
      /// The factory takes two int arguments per request and yields a sequence; emptyPredicate may
      /// be left null.
      /// </summary>
      IAsyncPagedDataViewModel<T> WithPaging<T>(Func<int, int, IAsyncData<IEnumerable<T>>> factory, Func<IEnumerable<T>, bool> emptyPredicate = null);
      IAsyncDataViewModel<TResult> DependentSource<T, TResult>(IAsyncDataViewModel<T> viewModel,
                                                               Func<T, IAsyncData<TResult>> factory,
                                                               Func<TResult, bool> emptyPredicate = null);
	   /// <summary>
	   /// A call with only a model and a selector resolves to the overload below instead of this
	   /// one.
	   /// </summary>
	   IAsyncDataViewModel<TResult> Project<T, TResult>(IAsyncDataViewModel<T> viewModel, Func<T, TResult> selector, Func<TResult, bool> emptyPredicate = null);
	  IAsyncDataViewModel<TResult> Project<T, TResult>(IAsyncDataViewModel<T> viewModel, Func<T, TResult> selector);
   }

	public interface IAsyncPagedDataViewModel<T> : IAsyncDataViewModel<IEnumerable<T>>
	{
		int PageSize { get; set; }
		void Clear();
	}
}
