/*
 * Builds and binds the door editor's information panel. The left column holds the door naming
 * control, a PPD encoder button and a read/write-on-card checkbox. The right column holds the lock
 * settings: unlock schedule, door lock mode, first person in with its grace period, unlock and
 * extended unlock times, and relay to follow. The constructor wraps the DoorViewModel and builds
 * the widget tree, and Created awaits the view model's load before filling the combo boxes and
 * wiring bindings. The model then drives the widgets through those bindings, while a checkbox
 * handler and a subscription to the shared SaltoPPD object (removed on dispose) also set widget
 * visibility and enabled state.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.ComponentModel;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Information
{
    /// <summary>
    /// Exposes its widget tree through GetWidget rather than being a widget itself, so the host
    /// adds mainLayoutPanel to the page.
    /// </summary>
    public class DoorInformationControl : ControlBase
    {
        /// <summary>
        /// Wraps the DoorViewModel passed to the constructor. Every binding source is reached
        /// through it, either directly or through DoorViewModel and DoorModel.
        /// </summary>
        private readonly DoorInformationViewModel viewModel;
        private NStackPanel mainLayoutPanel;

        /// <summary>
        /// Runs InitializeComponents first because the two visibility assignments below dereference
        /// panels that it creates.
        /// </summary>
        public DoorInformationControl(DoorViewModel model)
        {
            viewModel = new DoorInformationViewModel(model);
            InitializeComponents();
            // One-time visibility from the field-visibility flags, so the section is correct
            // before Created runs. SetVisibilityBindings later binds the same panel to the same
            // flag.
            firstPersonGracePeriodPanel.Visibility = viewModel.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsFirstPersonInVisible ? ENVisibility.Visible : ENVisibility.Collapsed;
            // For Salto doors the whole lock-information column is set to Hidden rather than
            // Collapsed. In NOV that keeps its layout slot, so the left column does not shift.
            rightLayoutPanel.Visibility = viewModel.DoorViewModel.IsSaltoDoor ? ENVisibility.Hidden : ENVisibility.Visible;
        }

        /// <summary>
        /// Written only by the first-person-in handler, from DoorModel.ExternalDoor, each time the
        /// checkbox changes.
        /// </summary>
        private bool IsWirelessDoor { get; set; }

        #region Creation
        /// <summary>
        /// Declared async void because it overrides a void hook, so the override cannot return a
        /// task. Only OperationCanceledException is caught; for example, if the control's
        /// CancellationToken is cancelled while SetAsync is pending, the remaining steps are
        /// skipped silently.
        /// </summary>
        public override async void Created()
        {
            try
            {
                base.Created();
                // Must finish first: Schedules and Relays, which the two combo initializers read,
                // are read only after this await. The bindings below then start from the loaded
                // values.
                await viewModel.SetAsync(CancellationToken);
                // The combo boxes are filled before SetBindings so that the bound SelectedIndex
                // values have items to point at.
                InitializeSchedulesComboBox();
                InitializeRelaysComboBox();

                SetBindings();
                SetVisibilityBindings();
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>
        /// Wires the door model and view model to the widgets. TwoWay bindings write user edits
        /// back to DoorModel, and OneWay bindings only push model state to the widgets.
        /// </summary>
        private void SetBindings()
        {
            // True only for the four listed KtType values. Despite the name, any other type,
            // including None and ElevatorCabControlled, is false and takes the hh\:mm\:ss branches
            // below.
            bool isNotNone = viewModel.DoorViewModel.DoorModel.KtType == KTTypes.AccessControlled ||
                viewModel.DoorViewModel.DoorModel.KtType == KTTypes.ElevatorControlled ||
                viewModel.DoorViewModel.DoorModel.KtType == KTTypes.FireAlarmExitControlled ||
                viewModel.DoorViewModel.DoorModel.KtType == KTTypes.SoftwareControlled;

            // ErrorMessage sends this binding's validation message to the naming control's error
            // label, and ErrorAssociation marks the primary-language label for the same error.
            this.Binding(viewModel.DoorViewModel.DoorModel, m => m.PrimaryName).On(namingControl.PrimaryLanguage, t => t.Text)
                .TwoWay()
                .ErrorMessage(namingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(namingControl.PrimaryLanguageLabel);

            // Shows the wireless icon next to the primary name when ExternalDoor converts to
            // visible.
            this.Binding(viewModel.DoorViewModel.DoorModel, m => m.ExternalDoor).On(wifiIcon, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel.DoorViewModel.DoorModel, m => m.SecondaryName).On(namingControl.SecondaryLanguage, t => t.Text)
                .TwoWay();

            // The combo's SelectedIndex passes through CComboBoxIndexOffsetConverter in both
            // directions, so SelectedScheduleIndex and the on-screen index are not used
            // interchangeably.
            this.Binding(viewModel, m => m.SelectedScheduleIndex).On(unlockScheduleComboBox, t => t.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter()).TwoWay();

            // Restricted is derived from the schedule foreign key alone by
            // ItemIdToRestrictedConverter, independently of which item is selected.
            this.Binding(viewModel, m => m.DoorViewModel.DoorModel.FkUnlockSchedule).On(unlockScheduleComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter())
                .OneWay();

            // Only the schedule combo follows EnableUnlockSchedule; the other lock fields follow
            // EnableLockInformation further down.
            this.Binding(viewModel, m => m.DoorViewModel.EnableUnlockSchedule).On(unlockScheduleComboBox, t => t.Enabled).OneWay();

            this.Binding(viewModel, m => m.SelectedRelayIndex).On(relayToFollowComboBox, t => t.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter()).TwoWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorModel.FkRelayLockingDevice).On(relayToFollowComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter())
                .OneWay();

            // The switch's Checked state maps to DoorLockMode through
            // BooleanToDoorLockModeConverter. The switch's two captions are FailSafe and
            // FailSecure.
            this.Binding(viewModel.DoorViewModel.DoorModel, m => m.DoorLockMode).On(doorLockSwitchButton, t => t.Checked)
                .Converter(new BooleanToDoorLockModeConverter())
                .TwoWay();

            this.Binding(viewModel.DoorViewModel.DoorModel, m => m.UnlockGracePeriod).On(gracePeriodNumericUpDown, t => t.Value)
                .TwoWay();

            // The hint text and the input mask both come from DoorViewModel. The hint label's
            // initial SR.hh_mm_ss text is replaced once this binding applies.
            this.Binding(viewModel.DoorViewModel, m => m.TimeHintFormat).On(unlockTimeHintLabel, t => t.Text).OneWay();
            this.Binding(viewModel.DoorViewModel, m => m.TimeEntryMask).On(unlockTimeMaskedTextBox, t => t.Mask).OneWay();

            // Both branches bind the same property with the same error routing and differ only in
            // the converter. The four listed types use TimeSpanMinutesSecondsToStringConverter;
            // every other type formats with TimeSpan's hh\:mm\:ss pattern, so 1 h 5 min 30 s shows
            // as 01:05:30.
            if (isNotNone)
            {
                this.Binding(viewModel.DoorViewModel.DoorModel, m => m.UnlockTime).On(unlockTimeMaskedTextBox, t => t.Text)
                .Converter(new TimeSpanMinutesSecondsToStringConverter())
                .TwoWay()
                .ErrorMessage(unlockTimeErrorMessageLabel)
                .ErrorAssociation(unlockTimeLabel);
            }
            else
            {
                // The colons are escaped because TimeSpan custom format strings treat an unescaped
                // colon as an error.
                this.Binding(viewModel.DoorViewModel.DoorModel, m => m.UnlockTime).On(unlockTimeMaskedTextBox, t => t.Text)
                .Converter(new TimeSpanToStringConverter(@"hh\:mm\:ss"))
                .TwoWay()
                .ErrorMessage(unlockTimeErrorMessageLabel)
                .ErrorAssociation(unlockTimeLabel);
            }

            this.Binding(viewModel.DoorViewModel, m => m.TimeHintFormat).On(extendedUnlockTimeHintLabel, t => t.Text).OneWay();
            this.Binding(viewModel.DoorViewModel, m => m.TimeEntryMask).On(extendedUnlockTimeMaskedTextBox, t => t.Mask).OneWay();

            if (isNotNone)
            {
                this.Binding(viewModel.DoorViewModel.DoorModel, m => m.ExtendedUnlockTime).On(extendedUnlockTimeMaskedTextBox, t => t.Text)
                    .Converter(new TimeSpanMinutesSecondsToStringConverter())
                    .TwoWay()
                    .ErrorMessage(extendedUnlockTimeErrorMessageLabel)
                    .ErrorAssociation(extendedUnlockTimeLabel);
            }
            else
            {
                this.Binding(viewModel.DoorViewModel.DoorModel, m => m.ExtendedUnlockTime).On(extendedUnlockTimeMaskedTextBox, t => t.Text)
                    .Converter(new TimeSpanToStringConverter(@"hh\:mm\:ss"))
                    .TwoWay()
                    .ErrorMessage(extendedUnlockTimeErrorMessageLabel)
                    .ErrorAssociation(extendedUnlockTimeLabel);
            }

            // IsFirstPersonChecked drives the checkbox, which in turn raises CheckedChanged and
            // reruns the grace-period visibility logic.
            this.Binding(viewModel, m => m.IsFirstPersonChecked).On(firstPersonInCheckBox, t => t.Checked).TwoWay();

            // The same flag enables or disables both name text boxes together.
            this.Binding(viewModel, m => m.IsPrimarySecondaryLanguageEnabled).On(namingControl.PrimaryLanguage, t => t.Enabled).OneWay();
            this.Binding(viewModel, m => m.IsPrimarySecondaryLanguageEnabled).On(namingControl.SecondaryLanguage, t => t.Enabled).OneWay();

            // Most lock fields share EnableLockInformation. Only the relay combo has its own flag,
            // EnableRelayToFollowLockInformation.
            this.Binding(viewModel, m => m.EnableLockInformation).On(firstPersonInCheckBox, t => t.Enabled).OneWay();
            this.Binding(viewModel, m => m.EnableLockInformation).On(unlockTimeMaskedTextBox, t => t.Enabled).OneWay();
            this.Binding(viewModel, m => m.EnableLockInformation).On(extendedUnlockTimeMaskedTextBox, t => t.Enabled).OneWay();

            this.Binding(viewModel, m => m.EnableRelayToFollowLockInformation).On(relayToFollowComboBox, t => t.Enabled).OneWay();
            this.Binding(viewModel, m => m.EnableLockInformation).On(gracePeriodNumericUpDown, t => t.Enabled).OneWay();
            this.Binding(viewModel, m => m.EnableLockInformation).On(doorLockSwitchButton, t => t.Enabled).OneWay();
        }

        /// <summary>
        /// Each field group is shown or hidden from the field-visibility view model. The title and
        /// value pair boxes of a time field are bound to the same flag so they appear together.
        /// </summary>
        private void SetVisibilityBindings()
        {
            // BooleanToENVisibilityConverter turns each flag into an ENVisibility value for the
            // target widget.
            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsDoorLockVisible).On(doorLockPairBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsUnlockTimeVisible).On(unlockTimeTitlePairBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsUnlockTimeVisible).On(unlockTimeValuePairBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsExtendedUnlockTimeVisible).On(extendedUnlockTimeTitlePairBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsExtendedUnlockTimeVisible).On(extendedUnlockTimeValuePairBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsUnlockScheduleVisible).On(unlockScheduleLabel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsUnlockScheduleVisible).On(unlockScheduleComboBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // Overrides the one-time assignment made in the constructor with a live binding to the
            // same flag.
            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsFirstPersonInVisible).On(firstPersonGracePeriodPanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // Unlike the other bindings here, this flag comes from DoorInformationViewModel
            // itself. The first-person-in handler also writes this panel's Visibility directly, so
            // whichever of the two runs last decides what is shown.
            this.Binding(viewModel, m => m.IsGracePeriodVisible).On(gracePeriodPanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsRelayToFollowLockOutputVisible).On(relayToFollowLabel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel.InformationFieldVisibilityViewModel.IsRelayToFollowLockOutputVisible).On(relayToFollowComboBox, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();


            // The read/write panel stays Hidden, with no binding, unless Salto is configured and
            // the door reports a ReadMiFareCard value. In that case the panel is shown and its
            // checkbox is bound two-way.
            if (viewModel.IsSaltoConfigured)
            {
                // Only a non-null ReadMiFareCard makes the panel appear; its value is not
                // inspected.
                if (viewModel.DoorViewModel.DoorModel.ReadMiFareCard != null)
                {
                    enableReadWritePanel.Visibility = ENVisibility.Visible;
                    this.Binding(viewModel, m => m.ReadWriteCardCheckBox).On(enableReadWriteCard, t => t.Checked).TwoWay();
                }
            }

            // Runs last among the visibility steps and subscribes to SaltoPPD, so it is tied to
            // Created's single pass.
            CheckPPDEncoderVisibility();
        }

        /// <summary>
        /// Returns the root stack panel built in InitializeComponents; before the constructor has
        /// run, no root exists.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        /// <summary>
        /// Decides grace-period visibility each time the first-person-in checkbox changes. It reads
        /// KtType from DoorFieldModel, whereas SetBindings reads it from DoorModel.
        /// </summary>
        private void FirstPersonInCheckBox_CheckedChanged(NValueChangeEventArgs arg)
        {
            // A null ExternalDoor counts as false through GetValueOrDefault, so only an explicit
            // true takes the early return.
            IsWirelessDoor = viewModel.DoorViewModel.DoorModel.ExternalDoor.GetValueOrDefault();
            if (IsWirelessDoor)
            {
                gracePeriodPanel.Visibility = ENVisibility.Collapsed;
                return;
            }
            // Visible in two cases. The first is an elevator-cab door whose type is
            // ElevatorCabControlled with the box checked. The second is a non-cab door with the
            // box checked whose type is outside ElevatorControlled, None, AccessControlled,
            // FireAlarmExitControlled and SoftwareControlled. For example, a non-cab
            // AccessControlled door stays collapsed even when the box is checked.
            if ((viewModel.DoorViewModel.DoorModel.ElevatorCab && viewModel.DoorViewModel.DoorFieldModel.KtType == KTTypes.ElevatorCabControlled && firstPersonInCheckBox.Checked) || (!viewModel.DoorViewModel.DoorModel.ElevatorCab && firstPersonInCheckBox.Checked && !(viewModel.DoorViewModel.DoorFieldModel.KtType == KTTypes.ElevatorControlled || viewModel.DoorViewModel.DoorFieldModel.KtType == KTTypes.None || viewModel.DoorViewModel.DoorFieldModel.KtType == KTTypes.AccessControlled || viewModel.DoorViewModel.DoorFieldModel.KtType == KTTypes.FireAlarmExitControlled || viewModel.DoorViewModel.DoorFieldModel.KtType == KTTypes.SoftwareControlled)))
            {
                gracePeriodPanel.Visibility = ENVisibility.Visible;
            }
            else
            {
                // An unchecked box, or any other type combination, collapses the panel, so it
                // takes no layout space.
                gracePeriodPanel.Visibility = ENVisibility.Collapsed;
            }
        }
        #endregion

        /// <summary>
        /// Sets the PPD encoder box's visibility once and its enabled state on each SaltoPPD
        /// change. The handler it adds is removed in DisposeManagedResources.
        /// </summary>
        private void CheckPPDEncoderVisibility()
        {
            // Shown only when the application-wide IsSaltoPPDVisible flag is set and the door's
            // ExternalType equals 39. Otherwise it is collapsed, replacing the Hidden state it was
            // created with.
            ppdEncoderPairBox.Visibility = ApplicationContext.Current.IsSaltoPPDVisible && viewModel.DoorViewModel.DoorModel.ExternalType == 39
               ? ENVisibility.Visible : ENVisibility.Collapsed;
            ppdEncoderPairBox.Enabled = ApplicationContext.Current.IsSaltoPPD;
            // The subscription is added once per Created call, and the matching removal is in
            // DisposeManagedResources.
            ApplicationContext.Current.SaltoPPD.PropertyChanged += SaltoPPD_PropertyChanged;
        }

        /// <summary>
        /// Ignores which property changed and re-reads IsSaltoPPD on every notification.
        /// </summary>
        private void SaltoPPD_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ppdEncoderPairBox.Enabled = ApplicationContext.Current.IsSaltoPPD;
        }

        /// <summary>
        /// The base cleanup runs before the handler is removed.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            // The shared SaltoPPD object outlives the panel, so its handler is removed when the
            // panel is closed.
            ApplicationContext.Current.SaltoPPD.PropertyChanged -= SaltoPPD_PropertyChanged;
        }

        #region UI elements
        /// <summary>
        /// The only public UI element property; every other widget is a private field assigned by
        /// the Initialize methods.
        /// </summary>
        public NStackPanel rightLayoutPanel { get; set; }
        private NStackPanel leftLayoutPanel;
        private CH4Label doorNameSectionTitleLabel;
        private NamingControl.NamingControl namingControl;
        private NImageBox wifiIcon;
        private CH4Label lockInformationTitleLabel;

        private NStackPanel lockInformationTopPanel;
        private NLabel unlockScheduleLabel;
        private CComboBox unlockScheduleComboBox;
        private NStackPanel unlockSchedulePanel;
        private NPairBox unlockSchedulePairBox;
        private CCheckbox firstPersonInCheckBox;
        private NLabel gracePeriodLabel;
        private CNumericUpDown gracePeriodNumericUpDown;
        private NLabel minutesLabel;
        private NStackPanel gracePeriodPanel;
        private NPairBox gracePeriodMinutesPairBox;
        private NStackPanel firstPersonGracePeriodPanel;
        private NLabel unlockTimeLabel;
        private NMaskedTextBox unlockTimeMaskedTextBox;
        private NLabel unlockTimeHintLabel;
        private NPairBox unlockTimeTitlePairBox;
        private NPairBox unlockTimeValuePairBox;
        private CErrorMessageLabel unlockTimeErrorMessageLabel;
        private NStackPanel unlockTimePanel;
        private NLabel extendedUnlockTimeLabel;
        private NMaskedTextBox extendedUnlockTimeMaskedTextBox;
        private NLabel extendedUnlockTimeHintLabel;
        private NPairBox extendedUnlockTimeTitlePairBox;
        private NPairBox extendedUnlockTimeValuePairBox;
        private CErrorMessageLabel extendedUnlockTimeErrorMessageLabel;
        private NStackPanel extendedUnlockTimePanel;
        private NStackPanel unlockTimeSectionPanel;
        private NLabel doorLockLabel;
        private CSwitchButton doorLockSwitchButton;
        private NPairBox doorLockPairBox;
        private NLabel relayToFollowLabel;
        private CComboBox relayToFollowComboBox;
        private NStackPanel relayToFollowPanel;
        private NPairBox relayToFollowPairBox;

        private NStackPanel lockInformationBottomPanel;

        private NStackPanel lockInformationContentPanel;

        private NStackPanel lockInformationLeftContainerPanel;
        private NStackPanel lockInformationLeftPanel;
        private NStackPanel lockInformationContainerPanel;
        private NLabel ppdEncoderLabel;
        private NButton PPDEncoderButton;
        private NPairBox ppdEncoderPairBox;
        private CCheckbox enableReadWriteCard;
        private NStackPanel enableReadWritePanel;

        /// <summary>
        /// Builds the widget tree in a fixed order: root, left and right columns, door name
        /// section, lock information section, then the two combo fills. The constructor depends on
        /// the panels existing when this returns.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainLayoutPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "Dark",
                HorizontalSpacing = 30,
                VerticalSpacing = 10,
            };

            // Adds a second style class alongside "Dark", so both sets of style rules apply.
            mainLayoutPanel.AddUserClass("HardwareCrudDeviceTopContainer");

            this.leftLayoutPanel = new NStackPanel { HorizontalPlacement = ENHorizontalPlacement.Left };

            this.rightLayoutPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };

            // The left column is added before the right one, and with LeftToRight direction that
            // order is their on-screen order.
            mainLayoutPanel.Add(leftLayoutPanel);
            mainLayoutPanel.Add(rightLayoutPanel);

            // Fills the left column: naming control, PPD encoder box, then the read/write panel.
            InitializeDoorNameSection();

            InitializeLockInformationSection();

            // At this point the view model has not been loaded by SetAsync, so Schedules may be
            // null, which the null check inside handles.
            InitializeSchedulesComboBox();

            InitializeRelaysComboBox();

        }

        /// <summary>
        /// Creates the naming control through CreateControl and places the wireless icon inside it.
        /// It also builds the PPD encoder box and appends the read/write section to the left
        /// column.
        /// </summary>
        private void InitializeDoorNameSection()
        {
            namingControl = this.CreateControl(() => new NamingControl.NamingControl(ComponentType.Door,
                 ENHVDirection.LeftToRight, SR.DoorName, true));

            // The icon is placed in the naming control's additional-content slot next to the
            // primary name. Its visibility comes from the ExternalDoor binding in SetBindings.
            this.wifiIcon = new NImageBox(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_wifi_inverse_small_png) { UserClass = "WirelessIcon" };

            namingControl.PrimaryLanguageAdditionalContent.Content = wifiIcon;

            // PPD Encoder
            this.PPDEncoderButton = new NButton(SR.SaltoPPD) { HorizontalPlacement = ENHorizontalPlacement.Left };
            // The click handler only opens the PPD encoder window; nothing here reads a result
            // from it.
            this.PPDEncoderButton.Click += PPDEncoderButton_Click;
            // Starts Hidden and disabled. CheckPPDEncoderVisibility sets its real visibility and
            // enabled state once Created runs.
            ppdEncoderPairBox = new NPairBox(ppdEncoderLabel, PPDEncoderButton)
            {
                UserClass = "InformationPairBox",
                BoxesRelation = ENPairBoxRelation.ThereIsSomeSpacingForHandles,
                VerticalPlacement = ENVerticalPlacement.Top,
                Margins = new NMargins(10, 15, 15, 0),
                Visibility = ENVisibility.Hidden,
                Enabled = false
            };

            this.leftLayoutPanel.Add(namingControl);
            this.leftLayoutPanel.Add(ppdEncoderPairBox);
            // Must run after the PPD box is added so that the read/write panel is third in the
            // left column.
            InitializeEnableReadWriteOnCardSection();
        }

        private void PPDEncoderButton_Click(NEventArgs arg)
        {
            PPDEncoderWindowView.OpenPPDEncoderWindow();
        }

        /// <summary>
        /// Builds the right column. Its structure is the title label, then a padded container
        /// holding a top row (schedule pair, door lock pair) and a bottom row. The bottom row
        /// contains the first-person-in section and unlock-time section side by side, with the
        /// relay pair underneath.
        /// </summary>
        private void InitializeLockInformationSection()
        {
            this.lockInformationContentPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 30d,
            };

            this.lockInformationLeftContainerPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalSpacing = 10d,
            };

            this.lockInformationLeftPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 60d,
            };

            this.lockInformationTitleLabel = new CH4Label(SR.LockInformation)
            {
                UserClass = "Separator",
                Margins = new NMargins(),
            };

            // Holds the two side-by-side pair boxes: unlock schedule and door lock mode.
            this.lockInformationTopPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 30d,
            };

            unlockScheduleLabel = new CFieldLabel(SR.UnlockSchedule);

            this.unlockScheduleComboBox = new CComboBox
            {
                UserClass = "InformationComboBox",
                Hint = SR.ChooseSchedule,

            };

            unlockSchedulePairBox = new NPairBox(unlockScheduleLabel, unlockScheduleComboBox)
            {
                BoxesRelation = ENPairBoxRelation.ThereIsSomeSpacingForHandles

            };

            doorLockLabel = new CFieldLabel(SR.DoorLock);

            // Starts checked; that state shows until the DoorLockMode binding is set in Created.
            this.doorLockSwitchButton = new CSwitchButton(SR.FailSafe, SR.FailSecure)
            {
                UserClass = "InformationSwitchButton",
                Checked = true,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            doorLockPairBox = new NPairBox(doorLockLabel, doorLockSwitchButton)
            {
                BoxesRelation = ENPairBoxRelation.ThereIsSomeSpacingForHandles
            };

            lockInformationTopPanel.Add(unlockSchedulePairBox);
            lockInformationTopPanel.Add(doorLockPairBox);

            // The first-person section is added before the unlock-time section, so it sits to the
            // left in this LeftToRight panel.
            lockInformationLeftPanel.Add(InitializeFirstPersonGracePeriodSection());
            lockInformationLeftPanel.Add(InitializeUnlockTimeSection());

            lockInformationContentPanel.Add(lockInformationLeftPanel);
            lockInformationLeftContainerPanel.Add(lockInformationContentPanel);

            relayToFollowLabel = new CFieldLabel(SR.RelayToFollowLockOutput);

            this.relayToFollowComboBox = new CComboBox
            {
                UserClass = "InformationComboBox",
                Hint = SR.ChooseRelay,
            };

            relayToFollowPairBox = new NPairBox(relayToFollowLabel, relayToFollowComboBox)
            {
                BoxesRelation = ENPairBoxRelation.ThereIsSomeSpacingForHandles
            };

            // Added to the vertical container after the content row, so the relay selector sits
            // beneath both sections.
            lockInformationLeftContainerPanel.Add(relayToFollowPairBox);

            this.lockInformationBottomPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 30d,
            };

            lockInformationBottomPanel.Add(lockInformationLeftContainerPanel);

            // The title is added before the padded container so it sits above it without the
            // container's padding.
            this.rightLayoutPanel.Add(lockInformationTitleLabel);

            // The padding applies to the left, top and right sides, with none at the bottom, per
            // NMargins' left, top, right, bottom order.
            this.lockInformationContainerPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Padding = new NMargins(15, 15, 15, 0),
                VerticalSpacing = 10,
            };

            this.lockInformationContainerPanel.Add(lockInformationTopPanel);
            this.lockInformationContainerPanel.Add(lockInformationBottomPanel);

            this.rightLayoutPanel.Add(lockInformationContainerPanel);
        }

        /// <summary>
        /// Builds the unlock and extended unlock fields with an identical structure. Each has a
        /// label paired with a pair box made of the masked text box and a hint, and an error label
        /// beneath. Both are stacked and the stack is returned.
        /// </summary>
        private NStackPanel InitializeUnlockTimeSection()
        {
            this.unlockTimeSectionPanel = new NStackPanel { VerticalSpacing = 10d };

            unlockTimeLabel = new CFieldLabel(SR.UnlockTime);

            this.unlockTimeHintLabel = new CFieldLabel(SR.hh_mm_ss)
            {
                UserClass = "Hint",
            };

            // PromptChar '0' fills unentered mask positions with zeros. The mask itself comes from
            // the TimeEntryMask binding.
            this.unlockTimeMaskedTextBox = new NMaskedTextBox
            {
                UserClass = "TimeEntryMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center,
                PromptChar = '0',
            };

            // HandleLastItem with 5 units of spacing keeps the hint directly after the text box.
            unlockTimeTitlePairBox = new NPairBox(unlockTimeMaskedTextBox, unlockTimeHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.HandleLastItem,
                Spacing = 5d,
            };
            this.unlockTimeErrorMessageLabel = new CErrorMessageLabel()
            {
                UserClass = "DoorEditErrorMessageLabel",
            };

            unlockTimePanel = new NStackPanel();

            // SetVisibilityBindings binds both this pair and the inner title pair to
            // IsUnlockTimeVisible.
            unlockTimeValuePairBox = new NPairBox(unlockTimeLabel, unlockTimeTitlePairBox)
            {
                BoxesRelation = ENPairBoxRelation.ThereIsSomeSpacingForHandles,

            };
            unlockTimePanel.Add(unlockTimeValuePairBox);
            unlockTimePanel.Add(unlockTimeErrorMessageLabel);

            // Mirrors the unlock-time structure, using its own label, text box, hint and error
            // label so that each binding routes errors separately.
            extendedUnlockTimePanel = new NStackPanel();

            this.extendedUnlockTimeLabel = new CFieldLabel(SR.ExtendedUnlockTime);

            this.extendedUnlockTimeHintLabel = new CFieldLabel(SR.hh_mm_ss)
            {
                UserClass = "Hint",
            };

            this.extendedUnlockTimeMaskedTextBox = new NMaskedTextBox
            {
                UserClass = "TimeEntryMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center,
                PromptChar = '0',
            };

            this.extendedUnlockTimeTitlePairBox = new NPairBox(extendedUnlockTimeMaskedTextBox, extendedUnlockTimeHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.HandleLastItem,
                Spacing = 5d,
            };
            this.extendedUnlockTimeErrorMessageLabel = new CErrorMessageLabel()
            {
                UserClass = "DoorEditErrorMessageLabel",
            };

            extendedUnlockTimeValuePairBox = new NPairBox(extendedUnlockTimeLabel, extendedUnlockTimeTitlePairBox)
            {
                BoxesRelation = ENPairBoxRelation.ThereIsSomeSpacingForHandles,
            };
            extendedUnlockTimePanel.Add(extendedUnlockTimeValuePairBox);
            extendedUnlockTimePanel.Add(extendedUnlockTimeErrorMessageLabel);

            this.unlockTimeSectionPanel.Add(unlockTimePanel);
            this.unlockTimeSectionPanel.Add(extendedUnlockTimePanel);

            return unlockTimeSectionPanel;
        }

        /// <summary>
        /// Builds the first-person-in checkbox with a grace-period block below it. The block holds
        /// the label and the numeric box with its minutes hint, and its visibility is driven by the
        /// checkbox handler and the IsGracePeriodVisible binding.
        /// </summary>
        private NStackPanel InitializeFirstPersonGracePeriodSection()
        {
            this.firstPersonInCheckBox = new CCheckbox(SR.FirstPersonIn, false);
            // Subscribed here, before any binding exists. Setting Checked through the
            // IsFirstPersonChecked binding therefore also runs the handler.
            firstPersonInCheckBox.CheckedChanged += FirstPersonInCheckBox_CheckedChanged;

            gracePeriodLabel = new CFieldLabel(SR.GracePeriod);

            // The range 0 to 59 bounds the grace period the user can enter here, paired with the
            // Minutes hint.
            this.gracePeriodNumericUpDown = new CNumericUpDown
            {
                Minimum = 0,
                Maximum = 59
            };

            minutesLabel = new NLabel(SR.Minutes) { UserClass = "Hint" };

            // Starts Hidden, so it keeps its space until the handler or binding collapses or shows
            // it. The left margin of 5 indents it under the checkbox.
            gracePeriodPanel = new NStackPanel { Margins = new NMargins(5, 0, 0, 0), Visibility = ENVisibility.Hidden };
            gracePeriodMinutesPairBox = new NPairBox(gracePeriodNumericUpDown, minutesLabel)
            {
                BoxesRelation = ENPairBoxRelation.HandleLastItem,
                Spacing = 5d,
            };
            gracePeriodPanel.Add(gracePeriodLabel);
            gracePeriodPanel.Add(gracePeriodMinutesPairBox);

            // TopToBottom places the grace-period block under the checkbox. The constructor sets
            // this panel's visibility from IsFirstPersonInVisible.
            this.firstPersonGracePeriodPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "FirstPersonPanel"
            };
            firstPersonGracePeriodPanel.Add(firstPersonInCheckBox);
            firstPersonGracePeriodPanel.Add(gracePeriodPanel);

            return firstPersonGracePeriodPanel;
        }

        #endregion

        /// <summary>
        /// Appends one item per schedule, using its Description, in the order of
        /// viewModel.Schedules. A null list adds nothing.
        /// </summary>
        private void InitializeSchedulesComboBox()
        {
            if (viewModel.Schedules != null)
            {
                // Existing items are not cleared, so each call adds to whatever is already in the
                // combo.
                foreach (ScheduleFieldModel schedule in viewModel.Schedules)
                {
                    NComboBoxItem comboBoxItem = new NComboBoxItem(schedule.Description);
                    unlockScheduleComboBox.Items.Add(comboBoxItem);
                }
            }
        }

        /// <summary>
        /// Same approach as the schedules combo, driven by viewModel.Relays. A null list adds
        /// nothing and existing items are kept.
        /// </summary>
        private void InitializeRelaysComboBox()
        {
            if (viewModel.Relays != null)
            {
                foreach (RelayFieldModel relay in viewModel.Relays)
                {
                    NComboBoxItem comboBoxItem = new NComboBoxItem(relay.Description);
                    relayToFollowComboBox.Items.Add(comboBoxItem);
                }
            }
        }


        /// <summary>
        /// Creates the read/write checkbox inside a Hidden panel and appends that panel to the left
        /// column. It returns the left column itself, not the new panel.
        /// </summary>
        private NStackPanel InitializeEnableReadWriteOnCardSection()
        {
            this.enableReadWriteCard = new CCheckbox(SR.EnableReadWriteOnCard, false);

            this.enableReadWritePanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Margins = new NMargins(10, 15, 15, 0),
                Visibility = ENVisibility.Hidden
            };

            enableReadWritePanel.Add(enableReadWriteCard);

            // Adds the panel to the column directly, so the caller does not need the return value
            // for placement.
            this.leftLayoutPanel.Add(enableReadWritePanel);

            return leftLayoutPanel;
        }
    }
}
