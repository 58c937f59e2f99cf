using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentValidation;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    /// <summary>
    /// Holds the target method, validator, error display and follow-up actions of one command
    /// binding.
    /// </summary>
    public class CommandModel : Disposable
    {
        public object Source { get; set; }

        public Action SourceMethod { get; set; }

        public Func<Task> SourceMethodAsync { get; set; }

        public object Control { get; set; }

        public IEvent ControlEvent { get; set; }

        public IValidator Validator { get; set; }

        public CErrorSummaryLabel ErrorSummaryLabel { get; set; }

        public bool AggregateErrorMessages { get; set; }

        /// <summary>
        /// The IWidget is not the same as the control because the control is the visual representation,
        /// but the implementation of <see cref="WidgetFactory"/> might decorate the control.
        /// If the implementation doesn't decorate the control, then they might be the same thing.
        /// </summary>
        public IWidget Widget { get; set; }

        /// <summary>
        /// Determines whether the view shows a busy indicator while the command runs.
        /// </summary>
        public bool ActiveLoader { get; set; }

        /// <summary>
        /// Whether the model is validated again once the command has run.
        /// </summary>
        public bool Revalidate { get; set; }

        /// <summary>
        /// Items are expected to be ActionModel; CommandEvent skips any other type.
        /// </summary>
        public ICollection<object> Actions { get; } = new List<object>();

        /// <summary>
        /// Disposes the control event so its widget subscription is removed.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            Source = null;
            SourceMethod = null;
            SourceMethodAsync = null;
            Control = null;
            ControlEvent?.Dispose();
        }
    }
}
