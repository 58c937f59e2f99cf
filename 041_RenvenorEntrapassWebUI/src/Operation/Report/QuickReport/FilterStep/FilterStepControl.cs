/*
 * Builds the filter step of the quick report wizard as a Nevron widget tree around a shared
 * QuickReportViewModel. The tree holds a grid of event-category checkboxes, an interval control,
 * four event-type buttons and an output control. The constructor creates every widget first, then
 * attaches bindings and commands to those widgets, and finally applies defaults. Each checkbox's
 * Checked state is two-way bound to its own view-model flag. The category checkboxes also take
 * their Enabled state one way from EnableAllCheckBox. The event-type buttons write EventType into
 * viewModel.ReportOptions and then move the "Active" style class to the clicked button.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using SmartServiceModels = Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.Web.Configuration;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport.FilterStep
{
    public class FilterStepControl : ControlBase
    {
        /// <summary>
        /// Shared with IntervalControl and OutputControl through their constructors, so all three
        /// sections read and write the same report state.
        /// </summary>
        private readonly QuickReportViewModel viewModel;

        private NStackPanel mainPanel;
        private NStackPanel componentContainer;
        private NStackPanel bottomPanel;
        private NStackPanel eventSectionPanel;
        private NStackPanel containerPanel;

        private NStackPanel topPanel;
        private NStackPanel leftPanel;
        private NStackPanel rightPanel;
        private NStackPanel innerRightPanel;
        private NStackPanel selectAllPanel;
        private NWrapFlowPanel columnPanel;
        private NCheckBox allCheckBox;
        private NCheckBox accessCheckBox;
        private NCheckBox alarmSystemCheckBox;
        private NCheckBox areaCheckBox;
        private NCheckBox cameraCheckBox;
        private NCheckBox controllerCheckBox;
        private NCheckBox databaseCheckBox;
        private NCheckBox doorCheckBox;
        private NCheckBox guardTourCheckBox;
        private NCheckBox inputCheckBox;
        private NCheckBox ktesCheckBox;
        private NCheckBox loginCheckBox;
        private NCheckBox manualOperationCheckBox;
        private NCheckBox operatorCheckBox;
        private NCheckBox relayCheckBox;
        private NCheckBox serverCheckBox;
        private NCheckBox timeCheckBox;
        private NCheckBox videoCheckBox;

        private NButton normalButton;
        private NButton abnormalButton;
        private NButton normalAbnormalButton;
        private NButton watchableButton;

        private CH2Label eventTypeLabel;
        private CH2Label eventSelectionLabel;

        private IntervalControl intervalControl;
        private OutputControl outputControl;

        private bool dateTimeOkClicked;

        public FilterStepControl(QuickReportViewModel viewModel) : base()
        {
            this.viewModel = viewModel;

            // Must run before the binding and command setup, because those calls reference the
            // checkbox and button fields and would find them null otherwise.
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
            // Binds Enabled separately from the Checked bindings above; the select-all checkbox is
            // left out of this set.
            InitializeCheckBoxBindings();

            // Needs the buttons from InitializeComponents, since it highlights one of them
            // directly.
            SetDefaultEvent();

            // Runs after InitializeBindings, so the two-way binding carries this true value into
            // viewModel.SelectAllCheck rather than leaving it only on the widget.
            allCheckBox.Checked = true;
        }

        /// <summary>
        /// Two-way binds Checked on all 18 checkboxes, the select-all box included, to flags on the
        /// view model. Changes in either direction are mirrored. KTES and VideoServer are bound
        /// under those property names, without the Check suffix the others use.
        /// </summary>
        private void InitializeBindings()
        {
            this.Binding(viewModel, m => m.AccessCheck)
                .On(accessCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.SelectAllCheck)
                .On(allCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.AlarmSystemCheck)
                .On(alarmSystemCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.AreaCheck)
                .On(areaCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.CameraCheck)
                .On(cameraCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.ControllerCheck)
                .On(controllerCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.DatabaseCheck)
                .On(databaseCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.DoorCheck)
                .On(doorCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.GuardTourCheck)
                .On(guardTourCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.InputCheck)
                .On(inputCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.KTES)
                .On(ktesCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.LoginCheck)
                .On(loginCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.ManualOperationCheck)
                .On(manualOperationCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.OperatorCheck)
                .On(operatorCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.RelayCheck)
                .On(relayCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.ServerCheck)
                .On(serverCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.TimeAndAttendanceCheck)
                .On(timeCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(viewModel, m => m.VideoServer)
                .On(videoCheckBox, t => t.Checked)
                .TwoWay();
        }


        /// <summary>
        /// Registers one command per event-type button. Each command sets ReportOptions.EventType
        /// to the matching value. Only when the command succeeds does the continuation move the
        /// "Active" highlight to that button, so a failing command leaves the previous button
        /// highlighted.
        /// </summary>
        private void InitializeCommands()
        {
            this.Command(viewModel, m => () =>
            {
                viewModel.ReportOptions.EventType = SmartServiceModels.Reports.EventType.Normal;
            })
            .ClickOn(normalButton)
            .ContinueWith(() => SetEventActive(normalButton), ExecutionMode.OnSuccess);

            this.Command(viewModel, m => () =>
            {
                viewModel.ReportOptions.EventType = SmartServiceModels.Reports.EventType.Abnormal;
            })
            .ClickOn(abnormalButton)
            .ContinueWith(() => SetEventActive(abnormalButton), ExecutionMode.OnSuccess);

            this.Command(viewModel, m => () =>
            {
                viewModel.ReportOptions.EventType = SmartServiceModels.Reports.EventType.NormalAndAbnormal;
            })
            .ClickOn(normalAbnormalButton)
            .ContinueWith(() => SetEventActive(normalAbnormalButton), ExecutionMode.OnSuccess);

            this.Command(viewModel, m => () =>
            {
                viewModel.ReportOptions.EventType = SmartServiceModels.Reports.EventType.Watchable;
            })
            .ClickOn(watchableButton)
            .ContinueWith(() => SetEventActive(watchableButton), ExecutionMode.OnSuccess);
        }

        /// <summary>
        /// One-way binds Enabled on the 17 category checkboxes to the single EnableAllCheckBox
        /// flag, so they are enabled or disabled together. allCheckBox is not bound here and stays
        /// usable, so the user can always change the select-all choice. A new category checkbox
        /// needs a line here as well as in InitializeBindings and CreateTopSection.
        /// </summary>
        private void InitializeCheckBoxBindings()
        {
            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(accessCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(alarmSystemCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(areaCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(cameraCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(controllerCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(databaseCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(doorCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(guardTourCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(inputCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(ktesCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(loginCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(manualOperationCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(operatorCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(relayCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(serverCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(videoCheckBox, t => t.Enabled)
                   .OneWay();

            this.Binding(viewModel, m => m.EnableAllCheckBox)
                   .On(timeCheckBox, t => t.Enabled)
                   .OneWay();
        }

        /// <summary>
        /// Returns the root panel built in InitializeComponents; it is null until the constructor
        /// has run that method.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Sets the same state the normal-and-abnormal command would set, but directly, without
        /// going through the command pipeline, so the step opens with that choice applied and
        /// highlighted.
        /// </summary>
        private void SetDefaultEvent()
        {
            viewModel.ReportOptions.EventType = SmartServiceModels.Reports.EventType.NormalAndAbnormal;
            SetEventActive(normalAbnormalButton);
        }

        /// <summary>
        /// Clears "Active" from all four buttons before adding it to the given one, so exactly one
        /// of the four carries the class afterwards. Example: with abnormalButton active, clicking
        /// watchableButton removes the class from abnormalButton and adds it to watchableButton.
        /// </summary>
        private void SetEventActive(NButton button)
        {
            normalButton.RemoveUserClass("Active");
            abnormalButton.RemoveUserClass("Active");
            normalAbnormalButton.RemoveUserClass("Active");
            watchableButton.RemoveUserClass("Active");
            button.AddUserClass("Active");
        }

        /// <summary>
        /// Builds the whole tree. FitMode and FillMode Last on mainPanel give its last child,
        /// componentContainer (its only child), the space left over. The Create calls fill the
        /// sections in order. CreateTopSection adds topPanel to componentContainer directly. The
        /// interval, event-type and output sections go into bottomPanel in that order.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                FitMode = ENStackFitMode.Last,
                FillMode = ENStackFillMode.Last,
                UserClass = "QuickReportFilterMainContainer"
            };

            componentContainer = new NStackPanel
            {
                UserClass = "QuickReportFilterComponentContainer"
            };

            bottomPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "QuickReportFilterButtonContainer"
            };

            CreateTopSection();
            CreateIntervalSection();
            CreateEventTypeSelection();
            CreateOutputSection();

            // bottomPanel is appended only after CreateTopSection has already added topPanel,
            // which places the bottom sections after the checkbox area.
            componentContainer.Add(bottomPanel);
            mainPanel.Add(componentContainer);
        }

        /// <summary>
        /// Lays out the label on the left and the checkbox area on the right. The right side holds
        /// the select-all checkbox in its own panel above a wrap panel of the category checkboxes.
        /// Every checkbox field is assigned here, which InitializeBindings and
        /// InitializeCheckBoxBindings rely on.
        /// </summary>
        private void CreateTopSection()
        {
            topPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "QuickReportTopSection"
            };

            leftPanel = new NStackPanel();
            rightPanel = new NStackPanel
            {
                UserClass = "QuickReportVerticalSpacing15"
            };

            eventSelectionLabel = new CH2Label(SR.EventSelection);

            allCheckBox = new NCheckBox(SR.AllEvents);
            accessCheckBox = new NCheckBox(SR.Access);

            // When the operator's system name equals AEOS, the alarm system, area and guard tour
            // checkboxes are collapsed so they take no layout space. They are still created, added
            // and bound, so their view-model flags keep following them.
            var visibility = ApplicationContext.Current.SmartService.Operator.SystemName == SmartServiceModels.SystemNames.AEOS
               ? ENVisibility.Collapsed
               : ENVisibility.Visible;

            alarmSystemCheckBox = new NCheckBox(SR.AlarmSystem) { Visibility = visibility };
            areaCheckBox = new NCheckBox(SR.Area) { Visibility = visibility };
            guardTourCheckBox = new NCheckBox(SR.GuardTour) { Visibility = visibility };
            cameraCheckBox = new NCheckBox(SR.Camera);
            controllerCheckBox = new NCheckBox(SR.Controller);
            databaseCheckBox = new NCheckBox(SR.Database);
            doorCheckBox = new NCheckBox(SR.Door);
            inputCheckBox = new NCheckBox(SR.Input);
            ktesCheckBox = new NCheckBox(SR.KTES);
            loginCheckBox = new NCheckBox(SR.Login);
            manualOperationCheckBox = new NCheckBox(SR.ManualOperation);
            operatorCheckBox = new NCheckBox(SR.Operator);
            relayCheckBox = new NCheckBox(SR.Relay);
            serverCheckBox = new NCheckBox(SR.Server);
            timeCheckBox = new NCheckBox(SR.TimeAndAttendance);
            videoCheckBox = new NCheckBox(SR.VideoServer);

            innerRightPanel = new NStackPanel
            {
                UserClass = "QuickReportVerticalSpacing32"
            };

            selectAllPanel = new NStackPanel
            {
                UserClass = "QuickReportSelectAllSection"
            };

            columnPanel = new NWrapFlowPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "QuickReportFilterColumnContainer"
            };

            // Kept apart from columnPanel so the select-all box sits above the category grid
            // rather than wrapping in with it.
            selectAllPanel.Add(allCheckBox);

            // The add order, not the field order, decides the left-to-right flow. The wrap panel
            // breaks rows by available width, so the grid arrangement depends on the container
            // width.
            columnPanel.Add(accessCheckBox);
            columnPanel.Add(databaseCheckBox);
            columnPanel.Add(loginCheckBox);
            columnPanel.Add(timeCheckBox);
            columnPanel.Add(alarmSystemCheckBox);
            columnPanel.Add(doorCheckBox);
            columnPanel.Add(manualOperationCheckBox);
            columnPanel.Add(videoCheckBox);
            columnPanel.Add(areaCheckBox);
            columnPanel.Add(guardTourCheckBox);
            columnPanel.Add(operatorCheckBox);
            columnPanel.Add(cameraCheckBox);
            columnPanel.Add(inputCheckBox);
            columnPanel.Add(relayCheckBox);
            columnPanel.Add(controllerCheckBox);
            columnPanel.Add(ktesCheckBox);
            columnPanel.Add(serverCheckBox);

            innerRightPanel.Add(selectAllPanel);
            innerRightPanel.Add(columnPanel);

            leftPanel.Add(eventSelectionLabel);
            rightPanel.Add(innerRightPanel);

            topPanel.Add(leftPanel);
            topPanel.Add(rightPanel);

            componentContainer.Add(topPanel);
        }

        /// <summary>
        /// Created through CreateControl with a factory that passes the shared view model. The cast
        /// selects the ControlBase form of Add for the control object; placing it first in
        /// bottomPanel puts it before the event-type section.
        /// </summary>
        private void CreateIntervalSection()
        {
            intervalControl = this.CreateControl<IntervalControl>(() => new IntervalControl(viewModel));
            bottomPanel.Add((ControlBase)intervalControl);
        }

        /// <summary>
        /// Builds the event-type column: a label centered above four buttons stacked in
        /// containerPanel. The whole section is pinned to the top left of its slot. All four
        /// buttons share the QuickReportEventTypeButton class, and SetEventActive adds "Active" on
        /// top of it for the selected one.
        /// </summary>
        private void CreateEventTypeSelection()
        {
            eventSectionPanel = new NStackPanel()
            {
                UserClass = "QuickReportEventSection",
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top
            };

            containerPanel = new NStackPanel()
            {
                UserClass = "QuickReportVerticalSpacing10"
            };

            eventTypeLabel = new CH2Label(SR.EventType)
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
            };

            normalButton = new NButton(SR.Normal)
            {
                UserClass = "QuickReportEventTypeButton"
            };

            abnormalButton = new NButton(SR.Abnormal)
            {
                UserClass = "QuickReportEventTypeButton"
            };

            normalAbnormalButton = new NButton(SR.NormalAndAbnormal)
            {
                UserClass = "QuickReportEventTypeButton"
            };

            watchableButton = new NButton(SR.Watchable)
            {
                UserClass = "QuickReportEventTypeButton"
            };

            containerPanel.Add(eventTypeLabel);
            containerPanel.Add(normalButton);
            containerPanel.Add(abnormalButton);
            containerPanel.Add(normalAbnormalButton);
            containerPanel.Add(watchableButton);

            eventSectionPanel.Add(containerPanel);
            bottomPanel.Add(eventSectionPanel);
        }

        /// <summary>
        /// Created the same way as the interval control. As the last of the three sections added to
        /// bottomPanel, it comes after the event-type buttons.
        /// </summary>
        private void CreateOutputSection()
        {
            outputControl = this.CreateControl<OutputControl>(() => new OutputControl(viewModel));
            bottomPanel.Add((ControlBase)outputControl);
        }
    }
}
