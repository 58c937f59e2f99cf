/*
 * Runs the users report as a step-by-step wizard whose last step index is FINAL_STEP_INDEX. On the
 * first load it builds the report-type step from four selectors, sets it as the current step and
 * adds it to the step list. Later loads keep the steps already built.
 */
using System.Linq.Expressions;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Components;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Types;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users
{
    public class UsersReportViewModel : ReportViewModelBase
    {
        private const int LAST_FILTER_STEP_INDEX = 1;
        private const int FINAL_STEP_INDEX = 3;

        public override object Context => "UsersList";

        public UsersReportViewModel() : base(1, FINAL_STEP_INDEX) { }

        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            // The type step is built and added on the first load only.
            if (!firstLoad)
                return;
            // The four selectors are the report types the user can choose from; whichever is
            // chosen supplies the following step through its NextStep.
            this.CurrentStep = new ComponentListReportTypeViewModel(new IComponentTypeSelectionReportViewModel[]
            {
                new NoTypeCriteriaForUsersReportViewModel(),
                new DoorsSelectionForUsersReportViewModel(),
                new CardTypeSelectionForUsersReportViewModel(),
                new AccessLevelsSelectionForUsersReportViewModel()
            });
            // The type step is both the current step and the first entry in Steps.
            this.Steps.Add(this.CurrentStep);
        }
    }
}
