/*
 * Shows the progress page of the card-holder CSV import, with a title, a progress bar and a text
 * label stacked vertically inside three nested dock panels. The constructor builds the widgets,
 * then binds them to the view model's progress properties, so progress updates flow from the view
 * model to the controls. Import awaits the view model's import using the control's cancellation
 * token. When the view model raises ImportFinished, this control raises its own ImportFinished
 * with itself as sender.
 */
using System;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Nevron.Nov.UI.Controls;
using Nevron.Nov.Grid;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.ImportPage
{
    public class ImportPageControl : ControlBase
    {
        private CardHolderImportViewModel viewModel;
        private NStackPanel progressBarPanel;
        private NDockPanel importPagePanel;
        private NDockPanel mainPanel;
        private NLabel progressTitleLabel;
        private NProgressBar progressBar;
        private NLabel progressBarTextLabel;
        private string progressBarText = string.Empty;
        public ImportPageControl(CardHolderImportViewModel viewModel)
        {
            this.viewModel = viewModel;

            // The widgets must exist before the bindings below attach to them, so this order
            // cannot be swapped.
            InitializeComponents();
            InitializeBindings();
        }

        public event EventHandler<NEventArgs> ImportFinished;


        private void ViewModel_ImportFinished(object sender, EventArgs e)
        {
            // Forwards with null event arguments, so handlers should not read them.
            ImportFinished?.Invoke(this, null);
        }

        private void InitializeBindings()
        {
            // The bindings are one-way: the view model drives the bar and the labels, and nothing
            // flows back to it.
            Binding<CardHolderImportViewModel, double>(viewModel, x => x.ProgressBarValue)
                .On(progressBar, b => b.Value)
                .OneWay(true);
            Binding<CardHolderImportViewModel, string>(viewModel, x => x.ProgressBarValueText)
                .On(progressBarTextLabel, b => b.Text)
                .OneWay(true);
            Binding<CardHolderImportViewModel, string>(viewModel, x => x.ProgressBarText)
                .On(progressTitleLabel, b => b.Text)
                .OneWay(true);

            viewModel.ImportFinished += ViewModel_ImportFinished;
        }

        public async Task Import()
        {
            await viewModel.Import(CancellationToken);
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            progressTitleLabel = new CH2Label(SR.ImportProgressMessage);
            // The bar's own label is hidden because the bound text label beneath it shows the
            // progress text instead.
            progressBar = new NProgressBar { LabelStyle = ENProgressBarLabelStyle.Hidden };
            progressBarTextLabel = new CH3Label(progressBarText);

            progressBarPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom
            };
            progressBarPanel.Add(progressTitleLabel);
            progressBarPanel.Add(progressBar);
            progressBarPanel.Add(progressBarTextLabel);

            importPagePanel = new NDockPanel();
            importPagePanel.AddUserClass("CsvProgressBarContainer");
            importPagePanel.Add(progressBarPanel, ENDockArea.Center);

            // Each wrapper panel adds its own style class, for the wizard step, the padding and
            // the progress container.
            var padded = new NDockPanel();
            padded.AddUserClass("CsvPaddedContent");
            padded.Add(importPagePanel, ENDockArea.Center);

            mainPanel = new NDockPanel();
            mainPanel.AddUserClass("CsvWizardStepContent");
            mainPanel.Add(padded, ENDockArea.Center);
        }
    }
}
