/*
 * Caches async-data view models by name. Each is built only on the first request for that name,
 * and later requests return the stored instance, whatever builder or factory they pass.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;

namespace Indeed.ViewModels
{
    public class AsyncDataViewModelProvider : IAsyncDataViewModelProvider
    {
        IDictionary<string, IAsyncDataViewModel> viewModels = new Dictionary<string, IAsyncDataViewModel>();

        IAsyncDataViewModel<T> IAsyncDataViewModelProvider.Get<T>(string name, Func<IAsyncDataViewModelBuilder, IAsyncDataViewModel<T>> viewModelbuilder)
        {
            if (!viewModels.ContainsKey(name))
            {
                var builder = new AsyncDataViewModelBuilder();
                viewModels[name] = (IAsyncDataViewModel)viewModelbuilder(builder);
            }

            // If the name was first stored with another T, the as-cast yields null.
            return viewModels[name] as IAsyncDataViewModel<T>;
        }

        IAsyncDataViewModel<T> IAsyncDataViewModelProvider.Get<T>(string name, Func<IAsyncDataViewModel<T>> factory)
        {
            if (!viewModels.ContainsKey(name))
                viewModels[name] = (IAsyncDataViewModel)factory();

            return viewModels[name] as IAsyncDataViewModel<T>;
        }
    }
}
