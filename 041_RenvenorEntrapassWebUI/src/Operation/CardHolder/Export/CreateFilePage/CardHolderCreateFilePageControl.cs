/*
 * Shows the export wizard's first step, a Choose file button and a label, and records the CSV file
 * the operator picks in a save dialog. Picking a file stores its full path in the view model's
 * ExportPath, shows only the file name, and marks the step valid.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.IO;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.CreateFilePage
{
    /// <summary>
    /// First step of the card holder export wizard: the operator chooses the CSV file to create;
    /// the chosen path becomes the view model's ExportPath and makes the step valid.
    /// </summary>
    public class CardHolderCreateFilePageControl : ControlBase
    {
        private readonly CardHolderExportViewModel viewModel;
        private NDockPanel mainPanel;
        private NButton chooseFileButton;
        private NLabel fileNameLabel;

        public CardHolderCreateFilePageControl(CardHolderExportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponents();
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void ChooseFileButton_Click(NEventArgs arg)
        {
            // The dialog offers only the CSV type, with csv as the default extension.
            var dialog = new NSaveFileDialog
            {
                FileTypes = new[] { new NFileDialogFileType("CSV", "csv") },
                SelectedFilter = 0,
                DefaultExtension = "csv",
                Title = SR.CreateFile
            };
            // The choice arrives later through the Closed handler, not as a result of RequestShow.
            dialog.Closed += SaveFileDialog_Closed;
            dialog.RequestShow();
        }

        private void SaveFileDialog_Closed(NSaveFileDialogResult arg)
        {
            // Cancelling keeps any earlier path, label and validity; nothing here sets IsValid
            // back to false.
            if (arg.Result == ENCommonDialogResult.OK)
            {
                viewModel.ExportPath = arg.File.Path;
                fileNameLabel.Text = arg.File.Name;
                viewModel.IsValid = true;
            }
        }

        private void InitializeComponents()
        {
            chooseFileButton = new NButton(SR.ChooseFile);
            chooseFileButton.Click += ChooseFileButton_Click;
            fileNameLabel = new NLabel();

            var filePanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 10 };
            filePanel.Add(chooseFileButton);
            filePanel.Add(fileNameLabel);

            var contentPanel = new NStackPanel { VerticalSpacing = 10 };
            contentPanel.Add(new CH1Label(SR.CreateFile));
            contentPanel.Add(filePanel);

            // The step's padding and layout come from the CsvPaddedContent and
            // CsvWizardStepContent style classes.
            var contentContainer = new NDockPanel().AddUserClass("CsvPaddedContent");
            contentContainer.Add(contentPanel, ENDockArea.Center);

            mainPanel = new NDockPanel().AddUserClass("CsvWizardStepContent");
            mainPanel.Add(contentContainer, ENDockArea.Center);
        }
    }
}
