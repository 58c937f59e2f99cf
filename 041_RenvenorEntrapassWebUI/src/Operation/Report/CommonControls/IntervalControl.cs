/*
 * Builds the report "interval" section: a start and an end date-time box bound two-way to the
 * ReportViewModel, plus four preset buttons for the last 24 hours, 72 hours, 5 days and 7 days. A
 * preset click writes both boxes, highlights its own button with the "Active" user class, and then
 * has the view model record the current range through SetPreviousDateTime. When the user picks a
 * value through a box's popup and confirms with OK, the new range is compared with that recorded
 * one, and a change clears the highlight. The popup Closed handler and the Changed handler share
 * the dateTimeOkClicked flag to pass on whether the last popup ended with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class IntervalControl : ControlBase
    {
        /// <summary>
        /// Set by IntervalDateTimeBoxPopup_Closed and read by DateTimeBox_Changed; it holds the
        /// result of the last popup closed on either box, since both boxes share one flag.
        /// </summary>
        private bool dateTimeOkClicked = false;

        private ReportViewModel viewModel;

        private NStackPanel mainPanel;

        private NStackPanel firstRowPanel;
        
        private NStackPanel secondRowPanel;

        private NStackPanel intervalContainer;

        private NStackPanel pairBoxPanel;

        private NStackPanel rowContainerPanel;

        private NButton last24HoursButton;

        private NButton last72HoursButton;
        
        private NButton last5DaysButton;

        private NButton last7DaysButton;

        private NPairBox startDatePairBox;

        private NPairBox endDatePairBox;

        private CDateTimeBox startDateTimeBox;

        private CDateTimeBox endDateTimeBox;

        private CH2Label intervalLabel;

        private NLabel startDateLabel;

        private NLabel endDateLabel;
        
        private CErrorMessageLabel dateTimeErrorlabel;

        /// <summary>
        /// The order matters: the controls must exist before bindings and commands attach to them,
        /// and SetDefaultDateTime comes last so that its writes go through the bindings into the
        /// view model.
        /// </summary>
        public IntervalControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;

            this.InitializeComponents();
            this.InitializeBindings();
            this.InitializeCommands();
            this.SetDefaultDateTime();
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        private void InitializeBindings()
        {
            // Only the start binding sends its error text to dateTimeErrorlabel; the end binding
            // just links its error state to endDateLabel, so the single error label under the
            // boxes shows start-date messages.
            this.Binding(viewModel, m => m.StartDateTime).On(startDateTimeBox, t => t.SelectedDate).TwoWay(true, null).ErrorMessage(dateTimeErrorlabel).ErrorAssociation(startDateLabel);
            this.Binding(viewModel, m => m.EndDateTime).On(endDateTimeBox, t => t.SelectedDate).TwoWay(true, null).ErrorAssociation(endDateLabel);
        }

        private void InitializeCommands()
        {
            // Each preset runs the same chain: set both boxes, then on success highlight the
            // clicked button, then have the view model record this range as the previous one, so
            // later edits are compared against it.
            this.Command(viewModel, m => () => {
                startDateTimeBox.SelectedDate = DateTime.Now.AddHours(-24);
                endDateTimeBox.SelectedDate = DateTime.Now;
            }).ClickOn(last24HoursButton, true).ContinueWith(() => SetIntervalActive(last24HoursButton), ExecutionMode.OnSuccess).ContinueWith(() => viewModel.SetPreviousDateTime(), ExecutionMode.OnSuccess);
            this.Command(viewModel, m => () => {
                startDateTimeBox.SelectedDate = DateTime.Now.AddHours(-72);
                endDateTimeBox.SelectedDate = DateTime.Now;
            }).ClickOn(last72HoursButton, true).ContinueWith(() => SetIntervalActive(last72HoursButton), ExecutionMode.OnSuccess).ContinueWith(() => viewModel.SetPreviousDateTime(), ExecutionMode.OnSuccess);
            this.Command(viewModel, m => () => {
                // The day presets start from midnight rather than the current time. The end is
                // today at 00:00, and the start is 00:01 five days earlier, so the range covers
                // five days minus one minute.
                startDateTimeBox.SelectedDate = DateTime.Today.AddDays(-5).AddMinutes(1);
                endDateTimeBox.SelectedDate = DateTime.Today;
            }).ClickOn(last5DaysButton, true).ContinueWith(() => SetIntervalActive(last5DaysButton), ExecutionMode.OnSuccess).ContinueWith(() => viewModel.SetPreviousDateTime(), ExecutionMode.OnSuccess);
            this.Command(viewModel, m => () => {
                startDateTimeBox.SelectedDate = DateTime.Today.AddDays(-7).AddMinutes(1);
                endDateTimeBox.SelectedDate = DateTime.Today;
            }).ClickOn(last7DaysButton, true).ContinueWith(() => SetIntervalActive(last7DaysButton), ExecutionMode.OnSuccess).ContinueWith(() => viewModel.SetPreviousDateTime(), ExecutionMode.OnSuccess);
        }

        /// <summary>
        /// The popup of either box is the event target. Any result other than OK, such as cancel,
        /// resets the flag, so a change made without confirming does not clear the highlight.
        /// </summary>
        private void IntervalDateTimeBoxPopup_Closed(NEventArgs arg)
        {
            if(((NPopupWindow)(arg.TargetNode)).Result == ENWindowResult.OK)
            {
                dateTimeOkClicked = true;
            }
            else
            {
                dateTimeOkClicked = false;
            }
        }

        /// <summary>
        /// Compares the recorded previous range with the current view-model values by calendar
        /// date, hour and minute only. Seconds are ignored, and the boxes are created with
        /// HasSeconds false. A null value is read as default(DateTime) through GetValueOrDefault.
        /// </summary>
        private void DateTimeBox_Changed(NEventArgs arg)
        {
            var differentFirstPivot = viewModel.PreviousStartDate.Date.CompareTo(viewModel.StartDateTime.GetValueOrDefault().Date);
            var differentSecondPivot = viewModel.PreviousEndDate.Date.CompareTo(viewModel.EndDateTime.GetValueOrDefault().Date);
            var differentFirstHour = viewModel.PreviousStartDate.Hour.CompareTo(viewModel.StartDateTime.GetValueOrDefault().Hour);
            var differentSecondHour = viewModel.PreviousEndDate.Hour.CompareTo(viewModel.EndDateTime.GetValueOrDefault().Hour);
            var differentFirstMinute = viewModel.PreviousStartDate.Minute.CompareTo(viewModel.StartDateTime.GetValueOrDefault().Minute);
            var differentSecondMinute = viewModel.PreviousEndDate.Minute.CompareTo(viewModel.EndDateTime.GetValueOrDefault().Minute);

            // Changed also fires when code sets SelectedDate, as the presets and
            // SetDefaultDateTime do. This check limits the clearing to changes confirmed with OK
            // in a popup.
            if (dateTimeOkClicked)
            {
                // CompareTo is non-zero whenever the parts differ. For example, a start moved from
                // 10:15 to 10:45 on the same day gives a non-zero minute comparison, so the
                // highlight is removed.
                if (differentFirstPivot > 0 || differentFirstPivot < 0 || differentSecondPivot > 0 || differentSecondPivot < 0 ||
                    differentFirstHour > 0 || differentFirstHour < 0 || differentSecondHour > 0 || differentSecondHour < 0 ||
                    differentFirstMinute > 0 || differentFirstMinute < 0 || differentSecondMinute > 0 || differentSecondMinute < 0)
                {
                    RemoveUserClass();
                }
            }
        }

        /// <summary>
        /// Clears "Active" from all four preset buttons, so no preset is shown as selected.
        /// </summary>
        private void RemoveUserClass()
        {
            last24HoursButton.RemoveUserClass("Active");
            last72HoursButton.RemoveUserClass("Active");
            last5DaysButton.RemoveUserClass("Active");
            last7DaysButton.RemoveUserClass("Active");
        }

        /// <summary>
        /// Keeps the highlight exclusive: all buttons are cleared first, so only the given button
        /// carries "Active".
        /// </summary>
        private void SetIntervalActive(NButton button)
        {
            RemoveUserClass();
            button.AddUserClass("Active");
        }

        /// <summary>
        /// Applies the same range as the 24-hour preset without going through its command, then
        /// highlights that button and records the range so that the first edit has something to
        /// compare against.
        /// </summary>
        private void SetDefaultDateTime()
        {
            startDateTimeBox.SelectedDate = DateTime.Now.AddHours(-24);
            endDateTimeBox.SelectedDate = DateTime.Now;

            SetIntervalActive(this.last24HoursButton);
            viewModel.SetPreviousDateTime();
        }

        /// <summary>
        /// Builds the widget tree. mainPanel holds the heading and intervalContainer, which stacks
        /// the two date boxes, the error label and the two rows of preset buttons.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel();
            mainPanel.UserClass = "QuickReportIntervalSection";
            mainPanel.AddUserClass(ThemeClasses.QuickReport.QuickReportVerticalSpacing15);
            mainPanel.HorizontalPlacement = ENHorizontalPlacement.Left;
            mainPanel.VerticalPlacement = ENVerticalPlacement.Top;

            intervalContainer = new NStackPanel();
            intervalContainer.UserClass = ThemeClasses.QuickReport.QuickReportVerticalSpacing15;

            //Interval Container
            intervalLabel = new CH2Label(SR.Interval);
            
            //Times panel controls
            startDateLabel = new NLabel(SR.StartDateAndTime);
            startDateTimeBox = new CDateTimeBox()
            {
                UserClass = ThemeClasses.QuickReport.QuickReportDateTimeBox,
                HasSeconds = false,
                HasClear = false
            };
            // Both boxes use the same Closed and Changed handlers, so the flag and the comparison
            // cover edits to either end of the range.
            startDateTimeBox.Popup.Closed += this.IntervalDateTimeBoxPopup_Closed;
            startDateTimeBox.Changed += this.DateTimeBox_Changed;
            startDatePairBox = new NPairBox(startDateLabel, startDateTimeBox, ENPairBoxRelation.Box1AboveBox2);
            startDatePairBox.UserClass = ThemeClasses.QuickReport.QuickReportDateTimeSpacing;
            
            endDateLabel = new NLabel(SR.EndDateAndTime);
            endDateTimeBox = new CDateTimeBox()
            {
                UserClass = ThemeClasses.QuickReport.QuickReportDateTimeBox,
                HasSeconds = false,
                HasClear = false
            };
            endDateTimeBox.Popup.Closed += this.IntervalDateTimeBoxPopup_Closed;
            endDateTimeBox.Changed += this.DateTimeBox_Changed;
            endDatePairBox = new NPairBox(endDateLabel, endDateTimeBox, ENPairBoxRelation.Box1AboveBox2);
            endDatePairBox.UserClass = ThemeClasses.QuickReport.QuickReportDateTimeSpacing;
            dateTimeErrorlabel = new CErrorMessageLabel();

            // Puts the start and end pairs side by side; inside each pair, the label sits above
            // its box.
            pairBoxPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass= ThemeClasses.QuickReport.QuickReportHorizontalSpacing15
            };
            pairBoxPanel.Add(startDatePairBox);
            pairBoxPanel.Add(endDatePairBox);

            
            last24HoursButton = new NButton(SR.Last24Hours) { UserClass = ThemeClasses.QuickReport.QuickReportDateTimeButton };
            last72HoursButton = new NButton(SR.Last72Hours) { UserClass = ThemeClasses.QuickReport.QuickReportDateTimeButton };
            last5DaysButton = new NButton(SR.Last5Days) { UserClass = ThemeClasses.QuickReport.QuickReportDateTimeButton };
            last7DaysButton = new NButton(SR.Last7Days) { UserClass = ThemeClasses.QuickReport.QuickReportDateTimeButton };

            // The buttons are placed in a two-by-two grid: 24 hours and 5 days in the first row,
            // 72 hours and 7 days in the second.
            firstRowPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = ThemeClasses.QuickReport.QuickReportHorizontalSpacing15
            };
            firstRowPanel.Add(last24HoursButton);
            firstRowPanel.Add(last5DaysButton);

            secondRowPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = ThemeClasses.QuickReport.QuickReportHorizontalSpacing15
            };
            secondRowPanel.Add(last72HoursButton);
            secondRowPanel.Add(last7DaysButton);

            rowContainerPanel = new NStackPanel()
            {
                UserClass = ThemeClasses.QuickReport.QuickReportVerticalSpacing10
            };

            rowContainerPanel.Add(firstRowPanel);
            rowContainerPanel.Add(secondRowPanel);

            // The add order fixes the vertical layout: date boxes, then the error message, then
            // the preset rows.
            intervalContainer.Add(pairBoxPanel);
            intervalContainer.Add(dateTimeErrorlabel);
            intervalContainer.Add(rowContainerPanel);

            mainPanel.Add(intervalLabel);
            mainPanel.Add(intervalContainer);
        }
    }
}
