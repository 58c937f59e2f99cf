using System.Collections.ObjectModel;
using System.Windows.Input;
using Renvenor.Entrapass.Framework.Services;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// A report wizard page (the users and component list reports): its steps, the first one set by
    /// the page when loaded, each next one made by the current step (NextStep) and made current with
    /// this page as its parent. Moving on from a filter step (up to lastFilterStepIndex) drops the
    /// steps of an earlier run after it; the final step (finalStepIndex) has no next. A report too big
    /// to print (IsReportTooBig, set by the transfer step) offers neither printing nor PDF export.
    /// </summary>
    public abstract class ReportViewModelBase : ViewModelBase, IExternalWindowDataContext
    {
        private readonly int lastFilterStepIndex;
        private readonly int finalStepIndex;

        protected ReportViewModelBase(int lastFilterStepIndex, int finalStepIndex)
        {
            this.lastFilterStepIndex = lastFilterStepIndex;
            this.finalStepIndex = finalStepIndex;
        }

        public abstract object Context { get; }

        public ObservableCollection<ReportStepViewModel> Steps
        {
            get { return GetValue(() => Steps, () => new ObservableCollection<ReportStepViewModel>()); }
        }

        /// <summary>
        /// The step shown; a step made current gets this page as its parent, then starts (Init).
        /// </summary>
        public ReportStepViewModel CurrentStep
        {
            get { return GetValue(() => CurrentStep); }
            set
            {
                if (value != null)
                {
                    value.ParentViewModel = this;
                }

                SetValue(() => CurrentStep, value);
                if (value != null)
                {
                    value.Init();
                }
            }
        }

        public bool IsReportTooBig
        {
            get { return GetValue(() => IsReportTooBig); }
            set
            {
                SetValue(() => IsReportTooBig, value);
                NotifyPropertyChanged(() => IsPrintButtonEnabled);
                NotifyPropertyChanged(() => IsExportToPdfButtonAvailable);
            }
        }

        public bool IsPrintButtonEnabled
        {
            get { return !IsReportTooBig; }
        }

        public bool IsExportToPdfButtonAvailable
        {
            get { return !IsReportTooBig; }
        }

        public ICommand NextCommand
        {
            get
            {
                return CommandProvider.Get("NextCommand", builder => builder.Execute(() =>
                {
                    var index = Steps.IndexOf(CurrentStep);
                    if (CurrentStep == null || index >= finalStepIndex)
                    {
                        return;
                    }

                    if (index <= lastFilterStepIndex)
                    {
                        while (Steps.Count > index + 1)
                        {
                            Steps.RemoveAt(Steps.Count - 1);
                        }
                    }

                    var next = CurrentStep.NextStep();
                    if (next == null)
                    {
                        return;
                    }

                    Steps.Add(next);
                    CurrentStep = next;
                }));
            }
        }
    }
}
