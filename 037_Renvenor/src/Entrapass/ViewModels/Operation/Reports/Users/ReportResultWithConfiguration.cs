/*
 * Adds two bindable properties to a report result that holds its items: a configuration string set
 * only by the constructor, and a refresh identifier whose default comes from a Guid.NewGuid
 * factory handed to GetValue.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reactive.Linq;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Components;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users
{
    public abstract class ReportResultWithConfiguration<T> : ReportResultViewModelBase<T>
    {
        public System.Guid RefreshConfigurationId { get => GetValue<Guid>(() => RefreshConfigurationId, Guid.NewGuid); set => SetValue(() => RefreshConfigurationId, value); }

        public string Configuration { get => GetValue<string>(() => Configuration, () => null); private set => SetValue(() => Configuration, value); }

        protected ReportResultWithConfiguration(IEnumerable<T> items, string configuration) : base(items)
        {
            this.Configuration = configuration;
        }
    }
}
