/*
 * Builds and drives a two-column Nevron NOV form for editing one door's lock settings: opening
 * mode, unlock and extended opening times, audit on keys, description, time zone, calendar,
 * antipassback, a timed schedule and a second-card schedule. The constructor only builds the
 * widget tree. The first Resume loads the view model's lists, fills the combo boxes, derives the
 * selected indices and null defaults from the door record, and then creates the bindings. Most
 * widgets are bound two-way either to the view model's selected indices or to the door record, so
 * edits go straight into those objects. Two controls are driven by handlers instead: the open mode
 * combo shows or hides the keypad, automatic changes and unlock schedule panels, and the
 * antipassback combo writes two door flags directly.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Operation;
using Renvenor.Entrapass.Web.UI.Controls.Door.Salto;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe
{
    /// <summary>
    /// Form control for one door. Its root is mainLayoutPanel, and the data-dependent setup waits
    /// until the first successful Resume.
    /// </summary>
    public class SaltoControl : ControlBase
    {
        /// <summary>
        /// Supplies the combo lists loaded by SetAsync, the selected indices that the combos bind
        /// to, and the time-entry mask.
        /// </summary>
        private readonly SaltoControlViewModel viewModel;
        /// <summary>
        /// Door record taken from the incoming model at construction. SetDefaultValue reads its
        /// opening mode, calendar id and automatic changes table id from here.
        /// </summary>
        private readonly SaltoDBDoorModel saltoViewModel;
        /// <summary>
        /// Set before the await in Resume, so a second Resume during loading does not start a
        /// second load. The catch clears it again so that a failed load is retried on the next
        /// Resume.
        /// </summary>
        private bool dataLoaded;

        /// <summary>
        /// Maps each opening mode to three visibilities. It stays null until the first open mode
        /// change, when GetOpenModeItemVisibility builds it.
        /// </summary>
        private Dictionary<OpeningMode, List<ENVisibility>> openModeItemVisibility;
        #region Widgets

        private CStackPanel mainLayoutPanel;
        private CStackPanel leftColumnPanel;
        private CStackPanel rightColumnPanel;
        private CStackPanel openModePanel;
        private CStackPanel openModeAutomaticChangesPanel;
        private CStackPanel openModeKeypadCodePanel;
        private CStackPanel unlockTimePanel;
        private CStackPanel unlockTimeContentPanel;
        private CStackPanel unlockTimeFirstRowContentPanel;
        private CStackPanel doorOptionPanel;
        private CStackPanel descriptionPanel;
        private CStackPanel timeZonePanel;
        private CStackPanel saltoCalndarPanel;
        private CStackPanel antipassbackPanel;
        private CStackPanel unlockSchedulePanel;
        private CStackPanel secondCardSchedulePanel;
        private NStackPanel antipassbackTypePanel;


        private CComboBox openModeComboBox;
        private CComboBox openModeChangeComboBox;
        private CComboBox timeZoneComboBox;
        private CComboBox holdidayComboBox;
        private CComboBox unlockScheduleComboBox;
        private CComboBox secondCardScheduleComboBox;
        private CComboBox antiPassBackComboBox;
        private NRadioButton outsideRadioButton;
        private NRadioButton insideRadioButton;

        private NRadioButtonGroup antipassbackRadioGroup;

        private NLabel doorOpeningModeLabel;
        private NLabel openOpeningTimeLabel;
        private NMaskedTextBox openOpeningTimeMaskedTextBox;
        private CErrorMessageLabel openOpeningTimeErrorMessageLabel;
        private CStackPanel openOpeningTimePanel;
        private NLabel openOpeningTimeHintLabel;
        private NPairBox openOpeningTimePairBox;
        private NLabel unlockOpeningTimeLabel;
        private NMaskedTextBox unlockOpeningTimeMaskedTextBox;
        private CErrorMessageLabel unlockOpeningTimeErrorMessageLabel;
        private CStackPanel unlockOpeningTimePanel;
        private NLabel unlockOpeningTimeHintLabel;
        private NPairBox unlockOpeningTimePairBox;
        private NLabel increasedOpeningTimeLabel;
        private NMaskedTextBox increasedOpeningTimeMaskedTextBox;
        private CErrorMessageLabel increasedOpeningTimeErrorMessageLabel;
        private CStackPanel increasedOpeningTimePanel;
        private NLabel increasedOpeningTimeHintLabel;
        private NPairBox increasedOpeningTimePairBox;
        private CCheckbox auditDoorOptionsCheckbox;
        private CCheckbox antipassbackCheckbox;
        private CCheckbox firstPersonCheckbox;
        private NLabel unlockGracePeriodLabel;
        private CNumericUpDown unlockGracePeriodTextBox;
        private NLabel keypadCodeLabel;
        private NPairBox keypadBox;
        private CTextBox keyPadCodeTextbox;
        private CTextBox descriptionTextbox;

        #endregion
        #region Constructor
        /// <summary>
        /// Builds the widgets only. No data is read here, so the combos stay empty until Resume
        /// completes.
        /// </summary>
        public SaltoControl(DoorViewModel model)
        {
            this.viewModel = new SaltoControlViewModel(model);
            this.saltoViewModel = model.DoorModel.SaltoDBDoor;
            this.InitializeComponents();
        }

        /// <summary>
        /// Async void, so the caller cannot await it. Every exception is caught here so that a
        /// failed load cannot escape, and the busy indicator is cleared on both paths.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            try
            {
                base.Resume(windowResult, data);
                if (!dataLoaded)
                {
                    this.dataLoaded = true;

                    View.IsBusy = true;
                    // Must finish first, because the combo items and default indices below come
                    // from the lists it loads.
                    await this.viewModel.SetAsync(CancellationToken);
                    // Fills the combos before any index is applied. If it ran later, the selected
                    // indices set by the bindings would point past the end of empty item lists.
                    this.InitializeComboBoxes();
                    this.SetDefaultValue();
                    // Runs after SetDefaultValue, so the bindings start from the computed indices
                    // and the defaults written for null door fields.
                    this.SetBindings();
                    View.IsBusy = false;
                }
            }
            catch (Exception)
            {
                // Allows a later Resume to repeat the whole load. Combo items added before the
                // failure are not removed.
                this.dataLoaded = false;
                View.IsBusy = false;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates every panel, label and input and places them in the two columns. Nothing is
        /// bound or filled with data here.
        /// </summary>
        private void InitializeComponents()
        {
            // Base gap between widgets. The columns use three times this value (30) between their
            // sections.
            double spacing = 10;

            this.mainLayoutPanel = new CStackPanel
            {
                UserClass = "ControllerConfigControl",
                VerticalSpacing = 15
            };
            // Lays the two columns side by side, 45 apart. The left column holds open mode, times,
            // door options and description; the right column holds time zone, calendar,
            // antipassback and the schedules.
            var columnsPanel = new CStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 45
            };
            this.leftColumnPanel = new CStackPanel
            {
                VerticalSpacing = spacing * 3,
                UserClass = "ControllerConfigControlStackSize"
            };
            this.rightColumnPanel = new CStackPanel
            {
                VerticalSpacing = spacing * 3,
                UserClass = "ControllerConfigControlStackSize"
            };
            columnsPanel.Add(this.leftColumnPanel);
            columnsPanel.Add(this.rightColumnPanel);

            this.openModePanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            this.openModeAutomaticChangesPanel = new CStackPanel
            {
                VerticalSpacing = spacing
            };
            this.openModeKeypadCodePanel = new CStackPanel
            {
                VerticalSpacing = spacing
            };
            this.unlockTimePanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            this.unlockTimeContentPanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            this.unlockTimeFirstRowContentPanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                Direction = ENHVDirection.LeftToRight
            };
            this.doorOptionPanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            this.descriptionPanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            this.leftColumnPanel.Add(this.openModePanel);
            this.leftColumnPanel.Add(this.unlockTimePanel);
            this.leftColumnPanel.Add(this.doorOptionPanel);
            this.leftColumnPanel.Add(this.descriptionPanel);

            this.timeZonePanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            this.saltoCalndarPanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            this.antipassbackPanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            // Starts collapsed. Only the open mode handler makes it visible, for the timed modes
            // in the visibility table.
            this.unlockSchedulePanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                UserClass = "ControllerConfigControlStack15LRPadding",
                Visibility = ENVisibility.Collapsed
            };
            this.secondCardSchedulePanel = new CStackPanel
            {
                VerticalSpacing = spacing,
                UserClass = "ControllerConfigControlStack15LRPadding"
            };
            this.rightColumnPanel.Add(this.timeZonePanel);
            this.rightColumnPanel.Add(this.saltoCalndarPanel);
            // Adds the antipassback section at this point, so it appears between the calendar and
            // the timed schedule in the right column.
            this.InitializeAntipassback();
            this.rightColumnPanel.Add(this.unlockSchedulePanel);
            this.rightColumnPanel.Add(this.secondCardSchedulePanel);
            this.mainLayoutPanel.Add(columnsPanel);

            // Open mode
            var openModeTitle = new CH4Label(SR.OpenMode) { UserClass = "Separator" };
            openModeTitle.AddUserClass("ControllerConfigTitle", false);
            this.openModePanel.Add(openModeTitle);
            this.openModeComboBox = new CComboBox { UserClass = "ContactComboBox" };
            // Fires whenever SelectedIndex changes. That includes the change made by the two-way
            // binding in SetBindings, so the panel visibility is applied as soon as the data
            // loads.
            this.openModeComboBox.SelectedIndexChanged += this.OpenModeComboBox_SelectedIndexChanged;
            // Accepts at most eight characters. The hint shows eight zeros, and the text is bound
            // two-way to the door's KeypadCode.
            this.keyPadCodeTextbox = new CTextBox
            {
                Hint = "00000000",
                MaxLength = 8,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                TextAlign = ENTextHorzAlign.Center
            };
            this.openModePanel.Add(this.openModeComboBox);
            // Creates openModeChangeComboBox through the out parameter and adds its
            // label-and-combo pair to the automatic changes panel.
            CreateComboBoxPairBox(SR.AutomaticChanges, out this.openModeChangeComboBox, this.openModeAutomaticChangesPanel, SR.None, ENPairBoxRelation.Box1AboveBox2, ENHorizontalPlacement.Left);
            this.openModeChangeComboBox.UserClass = "AutomaticChangesComboBox";
            this.keypadCodeLabel = new CFieldLabel(SR.KeypadCode);
            this.keypadBox = new NPairBox
            {
                Box1 = this.keypadCodeLabel,
                Box2 = this.keyPadCodeTextbox,
                BoxesRelation = ENPairBoxRelation.Box1AboveBox2,
                Spacing = 5
            };
            // Indents the keypad pair 20 within its own panel, on top of the panel margin set
            // below.
            this.keypadBox.Margins = new NMargins(20, 0, 0, 0);
            this.openModeKeypadCodePanel.Add(this.keypadBox);
            this.openModeAutomaticChangesPanel.Margins = new NMargins(120, 0, 0, 0);
            // Starts the keypad panel at a left margin of 250. SetUIMargins later moves it to 120
            // when the automatic changes panel is visible and back to 250 otherwise.
            this.openModeKeypadCodePanel.Margins = new NMargins(250, 0, 0, 0);
            this.openModePanel.Add(this.openModeAutomaticChangesPanel);
            this.openModePanel.Add(this.openModeKeypadCodePanel);

            // Unlock and opening time
            var unlockTimeTitle = new CH4Label(SR.UnlockandOpeningtime) { UserClass = "Separator" };
            unlockTimeTitle.AddUserClass("ControllerConfigTitle", false);
            this.openOpeningTimeLabel = new CFieldLabel(SR.OpenTime);
            // Uses '0' as the prompt character, so unfilled positions show as zeros. The mask
            // itself arrives one-way from the view model's TimeEntryMask.
            this.openOpeningTimeMaskedTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                UserClass = "TimeEntryMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center
            };
            this.openOpeningTimeErrorMessageLabel = new CErrorMessageLabel();
            this.openOpeningTimePanel = new CStackPanel { Direction = ENHVDirection.TopToBottom };
            this.openOpeningTimeHintLabel = new NLabel(SR.mm_ss) { UserClass = "Hint" };
            this.openOpeningTimePairBox = new NPairBox(this.openOpeningTimeMaskedTextBox, this.openOpeningTimeHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2,
                Spacing = 5
            };
            this.openOpeningTimePanel.Add(this.openOpeningTimeLabel);
            this.openOpeningTimePanel.Add(this.openOpeningTimePairBox);
            this.unlockTimePanel.Add(unlockTimeTitle);

            this.increasedOpeningTimeLabel = new CFieldLabel(SR.ExtendedDoorAccessDelay);
            // Extended access delay entry. Its text is bound two-way to OpenTimeADA through a
            // minutes:seconds converter, and conversion errors are shown in its error label.
            this.increasedOpeningTimeMaskedTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                UserClass = "TimeEntryMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center
            };
            this.increasedOpeningTimeErrorMessageLabel = new CErrorMessageLabel();
            this.increasedOpeningTimePanel = new CStackPanel { Direction = ENHVDirection.TopToBottom };
            this.increasedOpeningTimeHintLabel = new NLabel(SR.mm_ss) { UserClass = "Hint" };
            this.increasedOpeningTimePairBox = new NPairBox(this.increasedOpeningTimeMaskedTextBox, this.increasedOpeningTimeHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2,
                Spacing = 5
            };
            this.increasedOpeningTimeErrorMessageLabel = new CErrorMessageLabel();
            this.increasedOpeningTimePanel.Add(this.increasedOpeningTimeLabel);
            this.increasedOpeningTimePanel.Add(this.increasedOpeningTimePairBox);
            this.increasedOpeningTimePanel.Add(this.increasedOpeningTimeErrorMessageLabel);

            this.unlockOpeningTimeLabel = new CFieldLabel(SR.UnlockTime);
            // Unlock time entry. It is bound to OpenTime in the same way as the extended delay
            // box.
            this.unlockOpeningTimeMaskedTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                UserClass = "TimeEntryMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center
            };
            this.unlockOpeningTimeErrorMessageLabel = new CErrorMessageLabel();
            this.unlockOpeningTimePanel = new CStackPanel { Direction = ENHVDirection.TopToBottom };
            this.unlockOpeningTimeHintLabel = new NLabel(SR.mm_ss) { UserClass = "Hint" };
            this.unlockOpeningTimePairBox = new NPairBox(this.unlockOpeningTimeMaskedTextBox, this.unlockOpeningTimeHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2,
                Spacing = 5
            };
            this.unlockOpeningTimePanel.Add(this.unlockOpeningTimeLabel);
            this.unlockOpeningTimePanel.Add(this.unlockOpeningTimePairBox);
            this.unlockOpeningTimePanel.Add(this.unlockOpeningTimeErrorMessageLabel);
            // Stacks the unlock time above the extended delay inside the content panel, and that
            // panel sits below the section title.
            this.unlockTimeContentPanel.Add(this.unlockOpeningTimePanel);
            this.unlockTimeContentPanel.Add(this.increasedOpeningTimePanel);
            this.unlockTimePanel.Add(this.unlockTimeContentPanel);

            // Door options
            var doorOptionsTitle = new CH4Label(SR.DoorOptions) { UserClass = "Separator" };
            doorOptionsTitle.AddUserClass("ControllerConfigTitle", false);
            this.auditDoorOptionsCheckbox = new CCheckbox(SR.AuditonKeys);
            this.auditDoorOptionsCheckbox.Margins = new NMargins(20, 0, 0, 0);
            this.doorOptionPanel.Add(doorOptionsTitle);
            this.doorOptionPanel.Add(this.auditDoorOptionsCheckbox);

            // Description
            var descriptionTitle = new CH4Label(SR.Description) { UserClass = "Separator" };
            descriptionTitle.AddUserClass("ControllerConfigTitle", false);
            // Fixed at 390 by 100 and limited to 54 characters. The text is bound two-way to the
            // door's Description.
            this.descriptionTextbox = new CTextBox
            {
                VerticalPlacement = ENVerticalPlacement.Center,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                MaxWidth = 390,
                MinWidth = 390,
                Multiline = false,
                MaxHeight = 100,
                MinHeight = 100,
                MaxLength = 54
            };
            this.descriptionPanel.Add(descriptionTitle);
            this.descriptionPanel.Add(this.descriptionTextbox);

            // Time zone
            var timeZoneTitle = new CH4Label(SR.TimeZone) { UserClass = "Separator" };
            timeZoneTitle.AddUserClass("ControllerConfigTitle", false);
            this.timeZonePanel.Add(timeZoneTitle);
            this.timeZoneComboBox = new CComboBox { UserClass = "ContactComboBox" };
            this.timeZonePanel.Add(this.timeZoneComboBox);

            // Calendar
            var calendarTitle = new CH4Label(SR.Calendar) { UserClass = "Separator" };
            calendarTitle.AddUserClass("ControllerConfigTitle", false);
            this.saltoCalndarPanel.Add(calendarTitle);
            this.holdidayComboBox = new CComboBox { UserClass = "ContactComboBox" };
            this.saltoCalndarPanel.Add(this.holdidayComboBox);

            // Unlock schedule
            var unlockScheduleTitle = new CH4Label(SR.TimedSchedule) { UserClass = "Separator" };
            unlockScheduleTitle.AddUserClass("ControllerConfigTitle", false);
            this.unlockSchedulePanel.Add(unlockScheduleTitle);
            // Items are the unlock schedule descriptions, in list order. The hint shows until an
            // index is selected.
            this.unlockScheduleComboBox = new CComboBox
            {
                Hint = SR.SelectSchedule,
                UserClass = "ContactComboBox"
            };
            this.unlockSchedulePanel.Add(this.unlockScheduleComboBox);

            // Places the first-person checkbox beside the grace period input. The row starts
            // collapsed.
            var firstPersonRowPanel = new CStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                Visibility = ENVisibility.Collapsed
            };
            var firstPersonPanel = new CStackPanel { Direction = ENHVDirection.TopToBottom };
            this.firstPersonCheckbox = new CCheckbox(SR.FirstPersonIn);
            firstPersonPanel.Add(this.firstPersonCheckbox);
            var gracePeriodPanel = new CStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                Margins = new NMargins(50, 0, 0, 0)
            };
            this.unlockGracePeriodLabel = new CFieldLabel(SR.UnlockGracePeriod);
            // Bound two-way to UnlockGracePeriod and limited to 0–59. The starting value of 30
            // matches the default SetDefaultValue writes when the door has none.
            this.unlockGracePeriodTextBox = new CNumericUpDown
            {
                Minimum = 0,
                Maximum = 59,
                UserClass = "TenantListDetailNumericUpDown",
                Value = 30
            };
            gracePeriodPanel.Add(this.unlockGracePeriodLabel);
            gracePeriodPanel.Add(this.unlockGracePeriodTextBox);
            firstPersonRowPanel.Add(firstPersonPanel);
            firstPersonRowPanel.Add(gracePeriodPanel);
            this.unlockSchedulePanel.Add(firstPersonRowPanel);

            // Second card schedule
            var secondCardTitle = new CH4Label(SR.Waitforsecondcardschedule) { UserClass = "Separator" };
            secondCardTitle.AddUserClass("ControllerConfigTitle", false);
            this.secondCardSchedulePanel.Add(secondCardTitle);
            // Items are the second-card schedule descriptions, in list order, with the same hint
            // as the unlock schedule combo.
            this.secondCardScheduleComboBox = new CComboBox
            {
                Hint = SR.SelectSchedule,
                UserClass = "ContactComboBox"
            };
            this.secondCardSchedulePanel.Add(this.secondCardScheduleComboBox);
        }

        /// <summary>
        /// Builds the antipassback section and adds it to the right column. This combo has no
        /// binding; its selection is translated into two door flags by
        /// AntiPassBackComboBox_SelectedIndexChanged.
        /// </summary>
        private void InitializeAntipassback()
        {
            this.rightColumnPanel.Add(this.antipassbackPanel);
            var antipassbackTitle = new CH4Label(SR.Antipassback) { UserClass = "Separator" };
            antipassbackTitle.AddUserClass("ControllerConfigTitle", false);
            this.antipassbackPanel.Add(antipassbackTitle);
            this.antiPassBackComboBox = new CComboBox { UserClass = "ContactComboBox" };
            var comboBoxPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                BorderThickness = new NMargins(1)
            };
            comboBoxPanel.Add(this.antiPassBackComboBox);
            // Subscribed here, so setting SelectedIndex in SetBindings also runs the handler and
            // rewrites both flags from the chosen index.
            this.antiPassBackComboBox.SelectedIndexChanged += this.AntiPassBackComboBox_SelectedIndexChanged;
            this.antipassbackPanel.Add(comboBoxPanel);
        }

        /// <summary>
        /// Adds items in list order, so each combo index equals the position in its source list. A
        /// null list is skipped and leaves its combo empty.
        /// </summary>
        private void InitializeComboBoxes()
        {
            // Opening mode items show each entry's Value. The open mode handler reads the entry's
            // Key at the same position.
            this.viewModel.OpeningMode?.ForEach(item => this.openModeComboBox.Items.Add(new NComboBoxItem(item.Value)));
            this.viewModel.SaltoCalendar?.ForEach(item => this.holdidayComboBox.Items.Add(new NComboBoxItem(item.Name)));
            this.viewModel.AutomaticChangesList?.ForEach(item => this.openModeChangeComboBox.Items.Add(new NComboBoxItem(item.Name)));
            this.viewModel.TimeZone?.ForEach(item => this.timeZoneComboBox.Items.Add(new NComboBoxItem(item.Name)));
            this.viewModel.Antipassback?.ForEach(item => this.antiPassBackComboBox.Items.Add(new NComboBoxItem(item.Value)));
            if (this.viewModel.UnlockSchedules != null)
            {
                foreach (var schedule in this.viewModel.UnlockSchedules)
                {
                    var item = new NComboBoxItem(schedule.Description);
                    this.unlockScheduleComboBox.Items.Add(item);
                }
            }
            if (this.viewModel.SecondCardSchedules != null)
            {
                foreach (var schedule in this.viewModel.SecondCardSchedules)
                {
                    var item = new NComboBoxItem(schedule.Description);
                    this.secondCardScheduleComboBox.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Hides the keypad and automatic changes panels until the open mode handler decides,
        /// converts the door's stored ids into combo indices, and replaces null door flags with
        /// defaults.
        /// </summary>
        private void SetDefaultValue()
        {
            this.openModeKeypadCodePanel.Visibility = ENVisibility.Collapsed;
            this.openModeAutomaticChangesPanel.Visibility = ENVisibility.Collapsed;
            // A null opening mode on the door is looked up as the default value of its type.
            this.viewModel.SelectedOpenModeIndex = this.viewModel.OpeningMode.IndexOf(this.saltoViewModel.OpeningMode.GetValueOrDefault());
            // Picks the time zone whose SaltoReference equals the door's ExtWorldTimeZoneID. If
            // none matches, timeZoneModel is null and GetSelectedTimeZone falls back to 0.
            var timeZoneModel = this.viewModel.TimeZone.Find(x => x.SaltoReference == this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.ExtWorldTimeZoneID);
            this.viewModel.SelectedTimezoneIndex = GetSelectedTimeZone(timeZoneModel);
            // The combo index is that of the calendar with the door's id; a null id is looked up as 0.
            this.viewModel.SelectedCalendarIndex = this.viewModel.SaltoCalendar.FindIndex(x => x.ID == (saltoViewModel.CalendarID ?? 0));
            // The table id is a string that gets parsed, and the index is that of the list item
            // with this ID. Null is looked up as "0", an ID not in the list gives -1, and a value
            // that is not a number throws FormatException.
            this.viewModel.SelectedAutomaticChangesListIndex = this.viewModel.AutomaticChangesList.FindIndex(x => x.ID == Convert.ToInt32((this.saltoViewModel.AutomaticChangesTableID ?? "0")));
            // The schedule index is the list position plus one, or 0 when the door's
            // UnlockSchedule id is in no entry. For example, a match at position 2 gives index 3.
            this.viewModel.SelectedUnlockSchedule = this.viewModel.UnlockSchedules.Find(x => x.Id == this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.UnlockSchedule);
            this.viewModel.SelectedUnlockScheduleIndex = this.viewModel.SelectedUnlockSchedule != null ? this.viewModel.UnlockSchedules.IndexOf(this.viewModel.SelectedUnlockSchedule) + 1 : 0;
            // Uses the same plus-one rule with the door's WaitSecondCardSchedule id. A match at
            // position 0 gives 1, and no match gives 0.
            this.viewModel.SelectedSecondCardSchedule = this.viewModel.SecondCardSchedules.Find(x => x.Id == this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.WaitSecondCardSchedule);
            this.viewModel.SelectedSecondCardScheduleIndex = this.viewModel.SelectedSecondCardSchedule != null ? this.viewModel.SecondCardSchedules.IndexOf(this.viewModel.SelectedSecondCardSchedule) + 1 : 0;
            // Fills null flags with 0 so the bound checkboxes start unchecked and the antipassback
            // index set in SetBindings starts from a definite value.
            if (!this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.AntipassbackEnabled.HasValue)
            {
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.AntipassbackEnabled = 0;
            }
            if(!this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.OutwardAntipassback.HasValue)
            {
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.OutwardAntipassback = 0;
            }
            if (!this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.UnlockOnAccessGranted.HasValue)
            {
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.UnlockOnAccessGranted = 0;
            }
            if (!this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.AuditOnKeys.HasValue)
            {
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.AuditOnKeys = 0;
            }
            // A missing grace period becomes 30, the same starting value as the numeric input.
            if (!this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.UnlockGracePeriod.HasValue)
            {
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.UnlockGracePeriod = 30;
            }
        }
        /// <summary>
        /// Turns the matched time zone into its combo index. A null match gives 0; otherwise the
        /// list is searched by SaltoReference again, and a result of -1 is also mapped to 0. For
        /// example, a match at position 4 returns 4.
        /// </summary>
        private int GetSelectedTimeZone(TimezonesListModel timeZoneList)
        {
            if (timeZoneList == null && this.viewModel.TimeZone != null)
            {
                return 0;
            }
            var index = this.viewModel.TimeZone.FindIndex(x => x.SaltoReference == timeZoneList.SaltoReference);
            if (index != -1)
            {
                return index;
            }
            return 0;
        }

        /// <summary>
        /// Connects the widgets to the view model and the door record. The masks are one-way; the
        /// time boxes convert between values and minutes:seconds text and report errors next to
        /// their labels; the combos, checkboxes and text boxes are two-way.
        /// </summary>
        private void SetBindings()
        {
            this.Binding(
               this.viewModel,
               m => m.TimeEntryMask)
              .On(this.increasedOpeningTimeMaskedTextBox, t => t.Mask)
              .OneWay();
            this.Binding(
               this.viewModel,
               m => m.TimeEntryMask)
              .On(this.unlockOpeningTimeMaskedTextBox, t => t.Mask)
              .OneWay();
            this.Binding(
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor,
                m => m.OpenTimeADA)
                .On(this.increasedOpeningTimeMaskedTextBox, t => t.Text)
             .Converter(new TimeSpanMinutesSecondsToStringConverter())
               .TwoWay()
                .ErrorMessage(this.increasedOpeningTimeErrorMessageLabel)
                .ErrorAssociation(this.increasedOpeningTimeLabel);
            this.Binding(
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor,
                m => m.OpenTime)
                .On(this.unlockOpeningTimeMaskedTextBox, t => t.Text)
                .Converter(new TimeSpanMinutesSecondsToStringConverter())
                .TwoWay()
                .ErrorMessage(this.unlockOpeningTimeErrorMessageLabel)
                .ErrorAssociation(this.unlockOpeningTimeLabel);

            // Setting this index raises SelectedIndexChanged on the open mode combo, which applies
            // the panel visibility for the loaded mode.
            this.Binding(
                this.viewModel,
                m => m.SelectedOpenModeIndex)
                .On(this.openModeComboBox, t => t.SelectedIndex)
                .TwoWay();

            this.Binding(
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor,
                m => m.AuditOnKeys)
               .On(this.auditDoorOptionsCheckbox, t => t.Checked)
               .TwoWay();
            this.Binding(
               this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor,
               m => m.Description)
              .On(this.descriptionTextbox, t => t.Text)
              .TwoWay();
            this.Binding(
                this.viewModel,
                m => m.SelectedTimezoneIndex)
                .On(this.timeZoneComboBox, t => t.SelectedIndex)
                .TwoWay();
            this.Binding(
                this.viewModel,
                m => m.SelectedCalendarIndex)
                .On(this.holdidayComboBox, t => t.SelectedIndex)
                .TwoWay();
            this.Binding(
                this.viewModel,
                m => m.SelectedUnlockScheduleIndex)
                .On(this.unlockScheduleComboBox, t => t.SelectedIndex)
                .TwoWay();

            this.Binding(
               this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor,
               m => m.UnlockOnAccessGranted)
                .On(this.firstPersonCheckbox, t => t.Checked)
                .TwoWay();
            this.Binding(
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor,
                m => m.UnlockGracePeriod)
                .On(this.unlockGracePeriodTextBox, t => t.Value)
                .TwoWay();
            this.Binding(
                this.viewModel,
                m => m.SelectedSecondCardScheduleIndex)
                .On(this.secondCardScheduleComboBox, t => t.SelectedIndex)
                .TwoWay();
            // Uses the index computed in SetDefaultValue from the automatic changes table id. A
            // value of -1 leaves the combo with no selection.
            this.Binding(
                this.viewModel,
                m => m.SelectedAutomaticChangesListIndex)
                .On(this.openModeChangeComboBox, t => t.SelectedIndex)
                .TwoWay();
            this.Binding(
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor,
                m => m.KeypadCode)
                .On(this.keyPadCodeTextbox, t => t.Text)
                .TwoWay();
           
            // The antipassback combo is set by hand from two flags. OutwardAntipassback 1 selects
            // index 2; otherwise AntipassbackEnabled (0 or 1) is the index. For example, Enabled 1
            // and Outward 0 gives index 1, while Enabled 0 and Outward 1 gives index 2, and the
            // handler then rewrites Enabled as 1.
            if (this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.OutwardAntipassback == 1)
            {
                this.antiPassBackComboBox.SelectedIndex = 2;
            }
            else
            {
                this.antiPassBackComboBox.SelectedIndex = Convert.ToInt32(this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.AntipassbackEnabled);
            }
        }

        /// <summary>
        /// Collapses all three optional panels, then applies the visibility row for the selected
        /// mode and moves the keypad panel to suit it. A mode that is not in the table leaves all
        /// three panels collapsed.
        /// </summary>
        private void OpenModeComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // The new index selects the opening mode entry at the same position, because the combo
            // items were added in list order.
            var opeMode = this.viewModel.OpeningMode.ElementAtOrDefault((int)arg.NewValue);
            this.SetAllPanelsVisibility();
            var selectedItem = GetOpenModeItemVisibility(opeMode.Key);
            if (selectedItem != null)
            {
                this.openModeKeypadCodePanel.Visibility = selectedItem[0];
                this.openModeAutomaticChangesPanel.Visibility = selectedItem[1];
                this.unlockSchedulePanel.Visibility = selectedItem[2];
                // For example, TimedKeyOrPin shows the keypad and the unlock schedule but not
                // automatic changes, so the keypad margin goes back to 250.
                this.SetUIMargins(selectedItem[1], selectedItem[0]);
            }
        }

        /// <summary>
        /// Builds the table on first use. It returns null for a mode with no entry, and the caller
        /// then skips the visibility update.
        /// </summary>
        private List<ENVisibility> GetOpenModeItemVisibility(OpeningMode key)
        {
            if (this.openModeItemVisibility == null)
            {
                this.InitializeOpenModeItemVisibility();
            }
            List<ENVisibility> visibility;
            if (!this.openModeItemVisibility.TryGetValue(key, out visibility))
            {
                return null;
            }
            return visibility;
        }

        // Each entry holds the visibility of: keypad code, automatic changes, unlock schedule.
        private void InitializeOpenModeItemVisibility()
        {
            // Twelve modes. Only AutomaticChangesKeyOrPin shows the automatic changes panel. The
            // keypad is shown for six modes and the unlock schedule for the seven timed modes;
            // TimedKeyOrPin is the only mode that shows both.
            this.openModeItemVisibility = new Dictionary<OpeningMode, List<ENVisibility>>
            {
                { OpeningMode.KeyOrPin, new List<ENVisibility> { ENVisibility.Visible, ENVisibility.Collapsed, ENVisibility.Collapsed } },
                { OpeningMode.KeypadOnly, new List<ENVisibility> { ENVisibility.Visible, ENVisibility.Collapsed, ENVisibility.Collapsed } },
                { OpeningMode.TimedKeyOrPin, new List<ENVisibility> { ENVisibility.Visible, ENVisibility.Collapsed, ENVisibility.Visible } },
                { OpeningMode.KeypadOnlyToggle, new List<ENVisibility> { ENVisibility.Visible, ENVisibility.Collapsed, ENVisibility.Collapsed } },
                { OpeningMode.AutomaticChangesKeyOrPin, new List<ENVisibility> { ENVisibility.Visible, ENVisibility.Visible, ENVisibility.Collapsed } },
                { OpeningMode.TimedOffice, new List<ENVisibility> { ENVisibility.Collapsed, ENVisibility.Collapsed, ENVisibility.Visible } },
                { OpeningMode.TimedToggle, new List<ENVisibility> { ENVisibility.Collapsed, ENVisibility.Collapsed, ENVisibility.Visible } },
                { OpeningMode.TimedUnlock, new List<ENVisibility> { ENVisibility.Collapsed, ENVisibility.Collapsed, ENVisibility.Visible } },
                { OpeningMode.TimedOpenOnly, new List<ENVisibility> { ENVisibility.Collapsed, ENVisibility.Collapsed, ENVisibility.Visible } },
                { OpeningMode.TimedLockOnly, new List<ENVisibility> { ENVisibility.Collapsed, ENVisibility.Collapsed, ENVisibility.Visible } },
                { OpeningMode.TimedPassage, new List<ENVisibility> { ENVisibility.Collapsed, ENVisibility.Collapsed, ENVisibility.Visible } },
                { OpeningMode.KeyAndPin, new List<ENVisibility> { ENVisibility.Visible, ENVisibility.Collapsed, ENVisibility.Collapsed } }
            };
        }

        /// <summary>
        /// Resets the three mode-dependent panels so that nothing shown for a previous mode stays
        /// visible.
        /// </summary>
        private void SetAllPanelsVisibility()
        {
            this.openModeKeypadCodePanel.Visibility = ENVisibility.Collapsed;
            this.openModeAutomaticChangesPanel.Visibility = ENVisibility.Collapsed;
            this.unlockSchedulePanel.Visibility = ENVisibility.Collapsed;
        }
        /// <summary>
        /// Only the automatic changes visibility decides the margin. When that panel is visible,
        /// the keypad panel lines up with it at 120; otherwise it sits at 250.
        /// </summary>
        private void SetUIMargins(ENVisibility autoMaticChanges, ENVisibility keypadCode)
        {
            if(autoMaticChanges == ENVisibility.Visible)
            {
                this.openModeKeypadCodePanel.Margins = new NMargins(120, 0, 0, 0);
            }
            else
            {
                this.openModeKeypadCodePanel.Margins = new NMargins(250, 0, 0, 0);
            }
        }
        /// <summary>
        /// Maps the index to two door flags: 0 gives Enabled 0 and Outward 0, 1 gives Enabled 1 and
        /// Outward 0, and any other index gives 1 and 1. This is the reverse of the mapping in
        /// SetBindings.
        /// </summary>
        private void AntiPassBackComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            var selectedIndex = (int)arg.NewValue;
            if (selectedIndex == 0)
            {
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.AntipassbackEnabled = 0;
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.OutwardAntipassback = 0;
            }
            else if (selectedIndex == 1)
            {
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.AntipassbackEnabled = 1;
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.OutwardAntipassback = 0;
            }
            else
            {
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.AntipassbackEnabled = 1;
                this.viewModel.DoorViewModel.DoorModel.SaltoDBDoor.OutwardAntipassback = 1;
            }
        }
        private void AntipassbackCheckbox_CheckedChanged(NValueChangeEventArgs arg)
        {
            this.antipassbackRadioGroup.Enabled = (bool)arg.NewValue;
        }

        /// <summary>
        /// Pairs two widgets in the given relation, with a spacing of 5 and the
        /// ControllerConfigPairBox style class.
        /// </summary>
        internal static NPairBox CreatePairBox(NWidget box1, NWidget box2, ENPairBoxRelation relation)
        {
            var pairBox = new NPairBox
            {
                Box1 = box1,
                Box2 = box2,
                BoxesRelation = relation
            };
            pairBox.UserClass = "ControllerConfigPairBox";
            pairBox.Spacing = 5;
            return pairBox;
        }

        /// <summary>
        /// Creates a label and a combo with the given hint and placement, and returns the combo
        /// through the out parameter. The pair is added to the panel when one is given; with a null
        /// panel it is returned without being added anywhere.
        /// </summary>
        internal static NPairBox CreateComboBoxPairBox(string labelText, out CComboBox combo, NStackPanel panel, string hint, ENPairBoxRelation relation, ENHorizontalPlacement hPlacement)
        {
            var label = new NLabel(labelText);
            combo = new CComboBox
            {
                Hint = hint,
                HorizontalPlacement = hPlacement
            };
            var pairBox = CreatePairBox(label, combo, relation);
            if (panel == null)
            {
                return pairBox;
            }
            panel.Add(pairBox);
            return pairBox;
        }

        #endregion
        /// <summary>
        /// Returns the root built in the constructor. It can be shown before Resume, but the combos
        /// stay empty and unbound until the load finishes.
        /// </summary>
        public override NWidget GetWidget()
        {
            return this.mainLayoutPanel;
        }
    }
}
