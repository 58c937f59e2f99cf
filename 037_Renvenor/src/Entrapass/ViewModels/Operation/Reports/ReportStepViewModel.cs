/*
 * Base for one step of a multi-step report flow: each step supplies its successor through NextStep
 * and an observable that gates advancing, and may mark itself as final or self-advancing.
 */
using System;
using System.Reactive.Linq;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public abstract class ReportStepViewModel : ViewModelBase
    {
        public abstract ReportStepViewModel NextStep();
        public abstract IObservable<bool> CanGoToNextStep { get; }

        public virtual bool IsLastStep
        {
            get { return false; }
        }

        public virtual bool IsAutoNextStep
        {
            get { return false; }
        }

        public bool IsNextStepAvailable
        {
            // A manual Next is offered only when the step neither ends the flow nor advances on
            // its own.
            get { return !IsLastStep && !IsAutoNextStep; }
        }

        public virtual void Init()
        {
        }
    }
}
