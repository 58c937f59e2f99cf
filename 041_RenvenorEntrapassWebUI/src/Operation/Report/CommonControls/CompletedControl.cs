/*
 * Shows a finished report as a results table, with PDF and Excel export buttons and a message that
 * appears when the report exceeds a limit, all driven by a ReportViewModel. The constructor builds
 * the widget tree first, then binds view-model flags to the controls, then wires the commands;
 * bindings and commands refer to the controls, so that order matters. PDF export goes straight to
 * a view-model command. Excel export first asks for a path through a save dialog and hands it to
 * the view model only on OK. The owner must call LoadTable to fill the table from the view model's
 * results.
 */
using System;
using Nevron.Nov.IO;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using CResources = Renvenor.Entrapass.Web.UI.Resources.CResources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class CompletedControl : ControlBase
    {
        /// <summary>
        /// Supplies the report type, results, columns and export actions; the bindings, the
        /// commands, LoadTable and the Excel handler all read it.
        /// </summary>
        private readonly ReportViewModel viewModel;

        private NStackPanel mainPanel;
        private NStackPanel buttonPanel;
        private NStackPanel topPanel;
        private NDockPanel tableContainer;
        private NButton pdfButton;
        private NButton excelButton;
        private NImageBox pdfImageBox;
        private NImageBox excelImageBox;
        private NLabel pdfLabel;
        private NLabel excelLabel;
        /// <summary>
        /// Starts collapsed in InitializeComponents; after that, only the ReportExceedsLimit
        /// binding changes its visibility.
        /// </summary>
        private CH4Label reportExceedsLimit;

        private TableListView tableListView;

        public CompletedControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponents();
            // Both context menus are turned off right after the table is created and before
            // bindings and commands are wired.
            tableListView.DisplayContextMenu = false;
            tableListView.DisplayHeaderContextMenu = false;
            InitializeBindings();
            InitializeCommands();
        }

        private void InitializeBindings()
        {
            // The flag is reversed, so DisableExportToPDF = true leaves the PDF button disabled
            // and false enables it.
            this.Binding<ReportViewModel, bool>(viewModel, vm => vm.DisableExportToPDF)
                .On(pdfButton, c => c.Enabled)
                .Converter(new BooleanReverseConverter(), false);

            // Shows or hides the limit message according to ReportExceedsLimit, through a
            // visibility converter.
            this.Binding<ReportViewModel, bool>(viewModel, vm => vm.ReportExceedsLimit)
              .On(reportExceedsLimit, c => c.Visibility)
              .Converter(new BooleanToENVisibilityConverter(false, false), false);
        }

        private void InitializeCommands()
        {
            this.Command(viewModel, vm => vm.ExportToPdf).ClickOn(pdfButton);
            // Excel export uses a local handler rather than a view-model command, because it must
            // first get a file path from the user.
            this.Command(ExportExcelButton_Click).ClickOn(excelButton);
        }

        private void ExportExcelButton_Click()
        {
            var saveDialog = new NSaveFileDialog();
            saveDialog.FileTypes = new[]
            {
                new NFileDialogFileType(
                    SR.ExcelFiles,
                     "xlsx"
                )
            };
            // Index 0 selects the only file type in the list, the Excel entry.
            saveDialog.SelectedFilter = 0;
            saveDialog.DefaultFileName = GetReportDefaultName();
            saveDialog.DefaultExtension = "xlsx";
            saveDialog.Title = SR.Save;
            // The handler is attached before RequestShow so that the dialog's result is not
            // missed.
            saveDialog.Closed += SaveExcelFileDialog_Closed;
            saveDialog.RequestShow();
        }

        private string GetReportDefaultName()
        {
            // The four cardholder report types share one name and the two component types share
            // another; any type not listed falls back to the literal "Report".
            switch (viewModel.ReportType) {
                case ReportType.QuickReport:
                    return SR.QuickReport;
                case ReportType.CardHolderEntireDatabaseReport:
                case ReportType.CardHolderDoorReport:
                case ReportType.CardHolderCardTypeReport:
                case ReportType.CardHolderAccessLevelReport:
                    return SR.CardholderReport;
                case ReportType.CustomReport:
                    return SR.CustomReportTitle;
                case ReportType.ComponentReportBasedOnCardType:
                case ReportType.ComponentReportBasedOnAccessLevel:
                    return SR.ComponentReportTitle;
                default:
                    return "Report";
            }
        }

        public void LoadTable()
        {
            // The cardholder report types and a ReportType of 0 use the view model's
            // ColumnDisplayOrder; every other type takes its columns from GetColumns().
            if (viewModel.ReportType == ReportType.CardHolderEntireDatabaseReport ||
                viewModel.ReportType == ReportType.CardHolderAccessLevelReport ||
                viewModel.ReportType == ReportType.CardHolderDoorReport ||
                viewModel.ReportType == ReportType.CardHolderCardTypeReport ||
                viewModel.ReportType == 0) {
                tableListView.SetDataSource(viewModel.ReportResults, viewModel.ColumnDisplayOrder);
            }
            else {
                tableListView.SetDataSource(viewModel.ReportResults, viewModel.GetColumns());
            }
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void SaveExcelFileDialog_Closed(NSaveFileDialogResult arg)
        {
            // Any result other than OK, such as a cancelled dialog, exports nothing.
            if (arg.Result == ENCommonDialogResult.OK)
            {
                viewModel.ExportToExcel(arg.File.Path);
            }
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NStackPanel() { UserClass = "QuickReportCompletedMainContainer", FillMode = ENStackFillMode.FillParent, FitMode = ENStackFitMode.Last };
            // The panel's minimum height follows the parent's desired height less 103, so it
            // resizes with its parent.
            this.mainPanel.SetFx(NStackPanel.MinHeightProperty, "$Parent.DesiredHeight - 103");

            this.pdfImageBox = new NImageBox(CResources.Image_Various_pdf_normal_png) { UserClass = "QuickReportCompleteButtonImage" };
            this.excelImageBox = new NImageBox(CResources.Image_Various_excel_normal_png) { UserClass = "QuickReportCompleteButtonImage" };

            this.pdfButton = new CImageSecondaryButton(CResources.Image_Various_pdf_normal_png, SR.ExportAsPDF)
            {
                InverseImage = CResources.Image_Various_pdf_inverse_png
            };
            this.excelButton = new CImageSecondaryButton(CResources.Image_Various_excel_normal_png, SR.ExportAsExcel)
            {
                InverseImage = CResources.Image_Various_excel_inverse_png
            };

            this.tableListView = CreateControl(() => {
                return new TableListView();
            });
            tableListView.GetWidget().VerticalPlacement = ENVerticalPlacement.Fill;
            // The table's desired height is tied to its parent's height so that it fills the space
            // it is given.
            tableListView.GetWidget().SetFx(NBoxElement.DesiredHeightProperty, "$Parent.Height");

            this.buttonPanel = new NStackPanel() { UserClass = "QuickReportHorizontalSpacing15", Direction = ENHVDirection.LeftToRight };
            buttonPanel.Add(pdfButton);
            buttonPanel.Add(excelButton);

            // With a BottomToTop direction, buttonPanel, added first, sits at the bottom and the
            // limit message is placed above it.
            this.topPanel = new NStackPanel() { HorizontalPlacement = ENHorizontalPlacement.Fill, Direction = ENHVDirection.BottomToTop, FillMode = ENStackFillMode.FillParent };
            this.reportExceedsLimit = new CH4Label(SR.ReportExceedLimitMessage) { Visibility = ENVisibility.Collapsed };
            this.topPanel.Add(this.buttonPanel);
            this.topPanel.Add(this.reportExceedsLimit);

            this.tableContainer = new NDockPanel() { HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Fill };
            // Setting the maximum width to Int32.MaxValue removes the width cap, so the table can
            // stretch across the dock panel's centre area.
            tableListView.GetWidget().MaxWidth = Int32.MaxValue;
            this.tableContainer.Add(tableListView, ENDockArea.Center);

            this.mainPanel.Add(topPanel);
            // With FitMode Last on mainPanel, tableContainer is added last so that it is the child
            // fitted to the remaining height.
            this.mainPanel.Add(tableContainer);
        }
    }
}
