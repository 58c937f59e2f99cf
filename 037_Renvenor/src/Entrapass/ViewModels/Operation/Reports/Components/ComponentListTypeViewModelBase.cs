/*
 * Abstract base for component list type view models. Subclasses must expose an Init observable and
 * a CanGoToNextStep observable telling whether the report may advance, and the base adds no
 * behaviour of its own.
 */
using System;
using System.Windows.Controls;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public abstract class ComponentListTypeViewModelBase : ViewModelBase
    {
        public abstract IObservable<System.Reactive.Unit> Init { get; }
        public abstract IObservable<bool> CanGoToNextStep { get; }
    }    
}
