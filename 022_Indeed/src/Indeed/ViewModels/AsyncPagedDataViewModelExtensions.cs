/*
 * Fluent helpers that set up a paged async view model and return the same instance, so calls such
 * as ClearOn and PageSize can be chained.
 */
using System;
using System.Reactive.Subjects;
using System.Reactive;

namespace Indeed.ViewModels
{
    public static class AsyncPagedDataViewModelExtensions
    {
        public static IAsyncPagedDataViewModel<T> ClearOn<T>(
            this IAsyncPagedDataViewModel<T> viewModel, 
            IObservable<Unit> observable)
        {
            // The returned subscription is discarded, and each Unit the observable emits calls
            // Clear.
            observable.Subscribe( a => viewModel.Clear());
            return viewModel;
        }

        public static IAsyncPagedDataViewModel<T> PageSize<T>(
            this IAsyncPagedDataViewModel<T> viewModel,
            int pageSize)
        {
            viewModel.PageSize = pageSize;
            return viewModel;
        }       
    }
}
