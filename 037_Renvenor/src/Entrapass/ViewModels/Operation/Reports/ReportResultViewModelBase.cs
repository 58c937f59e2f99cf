/*
 * Base for the final step in a report's step sequence: it holds the result items, always reports
 * itself as the last step with no next step, and always allows going on. Init refreshes the
 * exporter view model on the dispatcher and copies the parent report's print and PDF availability
 * onto it.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public abstract class ReportResultViewModelBase<T> : ReportStepViewModel
    {
        public abstract string ReportTitle { get; }

        public IEnumerable<T> Items
        {
            get { return GetValue(() => Items, (IEnumerable<T>)null); }
            set { SetValue(() => Items, value); }
        }

        public ReportExporterViewModel ReportExporterViewModel
        {
            // Created on first read with the parent view model as its report data context, so the
            // exporter can find the report window.
            get { return GetValue(() => ReportExporterViewModel, () => new ReportExporterViewModel(ParentViewModel)); }
            private set { SetValue(() => ReportExporterViewModel, value); }
        }

        public override bool IsLastStep
        {
            get { return true; }
        }

        public override ReportStepViewModel NextStep()
        {
            return null;
        }

        public override IObservable<bool> CanGoToNextStep
        {
            get { return Observable.Return(true); }
        }

        protected ReportResultViewModelBase(IEnumerable<T> items)
        {
            Items = items;
        }

        public override void Init()
        {
            Indeed.Utils.DispatcherHelper.SafeDispatch(() =>
            {
                if (ReportExporterViewModel != null)
                    ReportExporterViewModel = new ReportExporterViewModel(ParentViewModel);
                // Casts ParentViewModel to ReportViewModelBase, so a parent of any other type
                // throws InvalidCastException here.
                this.ReportExporterViewModel.IsPrintButtonEnabled = ((ReportViewModelBase)ParentViewModel).IsPrintButtonEnabled;
                this.ReportExporterViewModel.IsExportToPdfButtonAvailable = ((ReportViewModelBase)ParentViewModel).IsExportToPdfButtonAvailable;
            });

        }
    }
}
