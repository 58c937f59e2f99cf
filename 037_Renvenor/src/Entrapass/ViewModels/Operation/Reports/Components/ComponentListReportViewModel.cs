/*
 * Component list report whose context is "ComponentList". On first load it creates the type
 * selection step, offering access level and card type choices, and makes it the current step.
 */
namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class ComponentListReportViewModel : ReportViewModelBase
    {
        private const int LAST_FILTER_STEP_INDEX = 0;
        private const int FINAL_STEP_INDEX = 2;

        public ComponentListReportViewModel()
            : base(LAST_FILTER_STEP_INDEX, FINAL_STEP_INDEX)
        {
        }

        public override object Context
        {
            get { return "ComponentList"; }
        }

        protected override void OnLoaded(bool firstLoad)
        {
            // The base load runs first; the step is then built only when firstLoad is true, so a
            // reload does not add a second type step.
            base.OnLoaded(firstLoad);

            // A new type step is built and added on the first load only.
            if (firstLoad)
            {
                CurrentStep = new ComponentListReportTypeViewModel(
                                    new AccessLevelsSelectionReportViewModel(), 
                                    new CardTypeSelectionReportViewModel()
                                );

                Steps.Add(CurrentStep);
            }
        }
    }
}
