/*
 * Lays out the custom report's selection step. A left column holds a scrolling list of the view
 * model's custom reports. A right column holds the interval and output controls together with a
 * placeholder asking the user to pick a report. Which of these show follows the view model's
 * visibility properties through one-way bindings, while the list's selection is bound two-way to
 * ReportItemSelection. The constructor builds the widgets, then binds them, then fills the list
 * and, when there is only one report, selects it.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Linq.Expressions;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CustomReport.ReportSelectionStep
{
    public class ReportSelectionStepControl : ControlBase
    {
        private CustomReportViewModel viewModel;
        private NStackPanel mainPanel;
        private NStackPanel innerMainPanel;
        private NStackPanel leftPanel;
        private NStackPanel rightPanel;
        private NStackPanel rightControlPanel;
        private NStackPanel placeHolderPanel;
        private NSingleVisiblePanel scrollContentPanel;

        private OutputControl outputControl;
        private IntervalControl intervalControl;

        private NListBox reportListBox;
        private CH1Label placeHolderLabel;
        private CH2Label reportLabel;
        private NScrollContent scrollContent;

        public ReportSelectionStepControl(CustomReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponents();
            this.InitializeBindings();

            // The list is filled after the bindings exist, so the two-way selection binding is
            // already attached when a default item gets selected.
            this.LoadListBox();
            this.SelectFirstItem(this.reportListBox);
        }

        /// <summary>
        /// Auto-selects only when the list holds exactly one item. If the list or its Items is
        /// null, the null-conditional yields null, which does not equal 1, so nothing happens. For
        /// a single report, the selection is also copied into the view model explicitly.
        /// </summary>
        private void SelectFirstItem(NListBox list)
        {
            if (list?.Items?.Count == 1)
            {
                list.SelectFirstItem();
                this.viewModel.ReportItemSelection = list.Selection;
            }
        }

        private void InitializeBindings()
        {
            this.Binding(viewModel, m => m.RightControlPanelVisibility).On(this.rightControlPanel, t => t.Visibility).OneWay();
            this.Binding(viewModel, m => m.PlaceHolderPanelVisibility).On(this.placeHolderPanel, t => t.Visibility).OneWay();
            this.Binding(viewModel, m => m.IntervalPanelVisibility).On(this.intervalControl.GetWidget(), t => t.Visibility).OneWay();
            this.Binding(viewModel, vm => vm.ReportItemSelection).On(this.reportListBox, t => t.Selection).TwoWay();
        }

        private void LoadListBox()
        {
            // Each list item shows the report's Description and carries the report object itself
            // in Tag.
            foreach (var report in this.viewModel.CustomReportList)
            {
                var node = new NListBoxItem(report.Description)
                {
                    Tag = report
                };

                this.reportListBox.Items.Add(node);

                // An item whose Id equals DefaultSelection is single-selected as soon as it is
                // added; if several reports match, each match calls SingleSelect in turn.
                if (this.viewModel.DefaultSelection == report.Id)
                {
                    this.reportListBox.Selection.SingleSelect(node);
                }
            }
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        private void InitializeComponents()
        {
            // FillMode and FitMode set to Last let the inner container, which is the last and only
            // child, take the remaining space.
            this.mainPanel = new NStackPanel()
            {
                UserClass = "QuickReportFilterMainContainer",
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Last
            };

            this.innerMainPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.First,
                Direction = ENHVDirection.TopToBottom,
                VerticalPlacement = ENVerticalPlacement.Fit,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                UserClass = "CustomReportInnerMainContainer"
            };

            this.leftPanel = new NStackPanel()
            {
                FillMode = ENStackFillMode.Last,
            };

            this.rightPanel = new NStackPanel()
            {
                FillMode = ENStackFillMode.Last,
            };

            this.placeHolderPanel = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            this.rightControlPanel = new NStackPanel()
            {
                UserClass = "CustomReportRightControlPanel",
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top
            };

            this.placeHolderLabel = new CH1Label(SR.SelectAReportInTheLeftColumn)
            {
                UserClass = "ConfigurationSchedulePlaceholderItalicFont",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
            };

            this.placeHolderPanel.Add(this.placeHolderLabel);

            this.reportLabel = new CH2Label(SR.ChooseReport)
            {
                UserClass = "CustomReportChooseReportLabel"
            };

            this.reportListBox = new NListBox() { UserClass = "CustomReportListBox" };

            this.outputControl = this.CreateControl(() => new OutputControl(this.viewModel));
            this.intervalControl = this.CreateControl(() => new IntervalControl(this.viewModel));

            this.scrollContent = new CScrollContent()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                HScrollMode = ENScrollMode.Never,
                VScrollMode = ENScrollMode.WhenNeeded,
                Content = this.reportListBox,
                UserClass = "CustomReportScrollContent"
            };

            // The list scrolls only vertically, and these formulas cap its height at its parent's
            // height and set its width to its parent's width, so a long report list scrolls
            // instead of stretching the left column.
            this.scrollContent.SetFx(NBoxElement.MaxHeightProperty, "$Parent.Height");
            this.scrollContent.SetFx(NBoxElement.WidthProperty, "$Parent.Width");

            this.scrollContentPanel = new NSingleVisiblePanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            this.scrollContentPanel.Add(this.scrollContent);
            this.leftPanel.Add(this.reportLabel);
            this.leftPanel.Add(this.scrollContentPanel);

            // The interval control is placed above the output control inside the right control
            // panel, whose visibility is bound apart from the placeholder's.
            this.rightControlPanel.Add(this.intervalControl);
            this.rightControlPanel.Add(this.outputControl);

            this.rightPanel.Add(this.rightControlPanel);
            this.rightPanel.Add(this.placeHolderPanel);

            this.innerMainPanel.Add(this.leftPanel);
            this.innerMainPanel.Add(this.rightPanel);

            this.mainPanel.Add(this.innerMainPanel);
        }
    }
}
