/*
 * Builds the closing step of the export wizard: a success image, a fixed "export completed"
 * heading and a label that follows the view model's ProgressValueText. Because it binds to the
 * same view model as the progress page, the label keeps showing the last "done / total" count from
 * the fetch phase. The constructor builds the widgets first and then binds them, and GetWidget
 * returns the outer panel built during that first step.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.ExportCompletedPage
{
	/// <summary>
	/// The GUI for the Export Completed Page.
	/// </summary>
	public class ExportCompletedPageControl : ControlBase
    {
        private CardHolderExportViewModel viewModel;
        private NStackPanel completedPanel;
        private NLabel exportLabel;
        private NLabel exportProgressLabel;
        private NDockPanel contentContainer;
        private NDockPanel mainPanel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">A CardHolderExportViewModel that provides logic and data for this control.</param>
        public ExportCompletedPageControl(CardHolderExportViewModel viewModel)
        {
            // The same view model instance drives the progress page, so this page reflects that
            // page's export.
            this.viewModel = viewModel;	
            InitializeComponents();
            // Bindings must follow InitializeComponents, because they target exportProgressLabel,
            // which is null until that step creates it.
            InitializeBindings();
        }
        private void InitializeBindings()
        {
            // One-way only: the label follows the view model and never writes back.
            Binding(viewModel, vm => vm.ProgressValueText).On(exportProgressLabel, w => w.Text).OneWay();
        }

        /// <summary>
        /// Returns the outermost of the three nested panels, built once in the constructor.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        #region UI Initialize
        private void InitializeComponents()
        {

            var exportSuccessImage = new NImageBox(Resources.CResources.Image_Various_ok_success_png);
            exportSuccessImage.AddUserClass("Success");
            exportSuccessImage.HorizontalPlacement = ENHorizontalPlacement.Center;
            exportSuccessImage.VerticalPlacement = ENVerticalPlacement.Center;

            exportLabel = new CH1Label(Resources.SR.ExportCompleted);
            exportProgressLabel = new CH4Label();

            // Lays out the image, heading and count side by side, in the order they are added
            // below.
            completedPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftRight
            }.AddUserClass("CsvCompletedPage");
            completedPanel.Add(exportSuccessImage);
            completedPanel.Add(exportLabel);
            completedPanel.Add(exportProgressLabel);

            // The padding panel wraps the row, and the step panel wraps the padding panel, each
            // carrying its own style class.
            contentContainer = new NDockPanel { }.AddUserClass("CsvPaddedContent");
            contentContainer.Add(completedPanel, ENDockArea.Center);

            mainPanel = new NDockPanel { }.AddUserClass("CsvWizardStepContent");
            mainPanel.Add(contentContainer, ENDockArea.Center);
        }
        #endregion
    }
}
