/*
 * Builds the report output section: a switch between local and email output, a box for email
 * recipients, and PDF and Excel format buttons, all backed by a shared ReportViewModel. The
 * constructor builds the widget tree first, then the bindings and commands that point at those
 * widgets, and last hands the PDF and Excel panels to the view model. The switch's Checked state
 * is bound both ways to LocalOutput, and the email panel's visibility follows EmailPanelVisibility
 * one way. Typing recipients or pressing the switch updates the view model and asks it to
 * revalidate the Next button.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class OutputControl : ControlBase
    {
        /// <summary>
        /// Shared with the rest of the report screens; all state this control changes lives here,
        /// not in the widgets.
        /// </summary>
        private readonly ReportViewModel viewModel;

        private NStackPanel mainPanel;
        private NStackPanel innerOutputPanel;
        private NStackPanel emailLabelPanel;
        private NStackPanel emailPanel;
        private NStackPanel innerEmailPanel;
        private NStackPanel formatStackPanel;
        private NStackPanel pdfPanel;
        private NStackPanel excelPanel;
        private CH2Label outputLabel;
        private NLabel outputMessage;
        private NLabel recipientLabel;
        private NLabel outputDestinationLabel;
        private NLabel formatLabel;
        private NLabel emailLabel;
        private CSwitchButton outputSwitchButton;
        private NPairBox outputPairBox;
        private NPairBox formatPairBox;
        private CTextBox emailTextBox;
        private NImageBox pdfImageBox;
        private NImageBox excelImageBox;

        public OutputControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;

            // Must run first: the bindings and commands below, and the panel hand-off, read fields
            // that only InitializeComponents assigns, and would find them null otherwise.
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();

            // Hands over the panel widgets themselves, so the view model can act on the same
            // objects that are on screen.
            this.viewModel.PdfPanel = pdfPanel;
            this.viewModel.ExcelPanel = excelPanel;
        }

        private void InitializeBindings()
        {
            // Two-way binding: toggling the switch writes LocalOutput, and setting LocalOutput in
            // the view model moves the switch.
            Binding(viewModel, m => m.LocalOutput).On(outputSwitchButton, t => t.Checked).TwoWay();
            // One-way binding: only the view model decides visibility; emailPanel starts Collapsed
            // until this property says otherwise.
            Binding(viewModel, m => m.EmailPanelVisibility).On(emailPanel, t => t.Visibility).OneWay();
        }

        private void InitializeCommands()
        {
            // The PDF command listens on the image box, while the Excel command listens on its
            // whole enclosing panel, so the two clickable areas differ.
            Command(viewModel, m => () =>
            {
                viewModel.Format = ReportFormat.PDF;
            }).MouseDownOn(pdfImageBox);

            Command(viewModel, m => () =>
            {
                viewModel.Format = ReportFormat.Excel;
            }).MouseDownOn(excelPanel);
        }

        private void EmailTextBox_TextChanged(NValueChangeEventArgs arg)
        {
            // Stores the raw text, possibly several lines because the box is multiline and accepts
            // Enter; any splitting or checking is left to the view model.
            viewModel.EmailAddresses = (string)arg.NewComputedValue;
            viewModel.ValidateNextButtonState();
        }

        private void OutputSwitchButton_MouseDown(NMouseButtonEventArgs arg)
        {
            // Only revalidates Next; the switch value reaches LocalOutput through the two-way
            // binding, not through this handler.
            viewModel.ValidateNextButtonState();
        }

        public override NWidget GetWidget()
        {
            // Root of the tree built in InitializeComponents.
            return mainPanel;
        }

        /// <summary>
        /// Resulting tree: mainPanel holds outputLabel and innerOutputPanel; innerOutputPanel holds
        /// outputMessage, outputPairBox and emailPanel; emailPanel holds the recipient area and the
        /// format pair box.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                UserClass = "QuickReportOutputSectionContainer"
            };
            mainPanel.AddUserClass("QuickReportVerticalSpacing15");

            //=====================================================================

            innerOutputPanel = new NStackPanel
            {
                UserClass = "QuickReportOutputInnerContainer"
            };
            innerOutputPanel.AddUserClass("QuickReportVerticalSpacing10");

            outputLabel = new CH2Label(SR.Output);

            outputMessage = new NLabel(SR.LocalEmailMessage)
            {
                UserClass = "QuickReportOutputMessage",
                TextWrapMode = ENTextWrapMode.None
            };

            outputDestinationLabel = new NLabel(SR.OutputDestination);


            // Two-state switch whose sides are labelled Local and Email.
            outputSwitchButton = new CSwitchButton(SR.Local, SR.Email)
            {
                UserClass = "QuickReportOutputDestinationButton"
            };
            outputSwitchButton.MouseDown += OutputSwitchButton_MouseDown;

            // Box1BelowBox2 puts the destination label (box 1) below the switch (box 2).
            outputPairBox = new NPairBox(outputDestinationLabel, outputSwitchButton, ENPairBoxRelation.Box1BelowBox2)
            {
                UserClass = "QuickReportOutputPairBoxSpacing"
            };

            //=====================================================================

            emailLabelPanel = new NStackPanel();
            recipientLabel = new NLabel(SR.Recipients);
            // Multiline with AcceptsEnter, so Enter starts a new line instead of being passed on.
            emailTextBox = new CTextBox
            {
                UserClass = "QuickReportEmailTextBox",
                Multiline = true,
                AcceptsEnter = true
            };
            emailTextBox.TextChanged += EmailTextBox_TextChanged;

            emailLabel = new NLabel(SR.RecipientsText)
            {
                UserClass = "QuickReportEmailMessage"
            };

            // Collapsed at start; shown only when the EmailPanelVisibility binding changes it.
            emailPanel = new NStackPanel
            {
                UserClass = "QuickReportVerticalSpacing10",
                Visibility = ENVisibility.Collapsed
            };

            innerEmailPanel = new NStackPanel
            {
                UserClass = "QuickReportVerticalSpacing10"
            };


            emailLabelPanel.Add(recipientLabel);
            emailLabelPanel.Add(emailLabel);

            innerEmailPanel.Add(emailLabelPanel);
            innerEmailPanel.Add(emailTextBox);

            //=====================================================================

            formatLabel = new NLabel(SR.Format);

            formatStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "QuickReportFormatContainer",
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill
            };

            pdfPanel = new NStackPanel
            {
                UserClass = "QuickReportFormatButton"
            };

            excelPanel = new NStackPanel
            {
                UserClass = "QuickReportFormatButton"
            };

            pdfImageBox = new NImageBox(Web.UI.Resources.CResources.Image_Various_pdf_normal_png)
            {
                UserClass = "QuickReportFormatButton"
            };

            excelImageBox = new NImageBox(Web.UI.Resources.CResources.Image_Various_excel_normal_png)
            {
                UserClass = "QuickReportFormatButton"
            };

            pdfPanel.Add(pdfImageBox);
            excelPanel.Add(excelImageBox);

            formatStackPanel.Add(pdfPanel);
            formatStackPanel.Add(excelPanel);

            // Box1AfterBox2 puts the Format label after the two format buttons.
            formatPairBox = new NPairBox(formatLabel, formatStackPanel, ENPairBoxRelation.Box1AfterBox2)
            {
                UserClass = "QuickReportFormatPairBoxSpacing"
            };

            //=====================================================================

            emailPanel.Add(innerEmailPanel);
            // The format choice sits inside emailPanel, so it is hidden whenever emailPanel is
            // collapsed.
            emailPanel.Add(formatPairBox);

            innerOutputPanel.Add(outputMessage);
            innerOutputPanel.Add(outputPairBox);
            innerOutputPanel.Add(emailPanel);

            mainPanel.Add(outputLabel);
            mainPanel.Add(innerOutputPanel);
        }
    }
}
