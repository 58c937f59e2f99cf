/*
 * View model contract that adds a list of refresh subscriptions and a composite disposable to the
 * context contract.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;

namespace Renvenor.Entrapass.ViewModels
{
    public interface IComponentsStatesCapable : IRenvenorContextViewModel
    {
        List<IDisposable> RefreshComponentsDisposables { get; set; }
        CompositeDisposable CompositeDisposable { get; set; }
    }
}
