/*
 * Defines a large table of string constants, grouped into nested static classes, whose text spells
 * the names of UI parts such as panels, labels, combo boxes, table cells and spacing presets, plus
 * two numeric size limits. Nothing executes here: other code reads these members, and only the
 * string text reaches whatever matches it, so the C# field name is merely a handle. The top-level
 * members are ungrouped names, and each nested class gathers the names for one screen, dialog or
 * control family. All members are const, so there is no shared mutable state, no initialization
 * and no required call order.
 */
namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// Static and holding only constants, so it cannot be instantiated and is reached as
    /// ThemeClasses.Member or ThemeClasses.Group.Member. Because every member is const, the
    /// compiler copies each value into the code that references it, so a changed string only takes
    /// effect in a referencing assembly once that assembly is rebuilt. Two members anywhere in this
    /// class that carry the same text cannot be told apart by whatever consumes the string,
    /// whatever their field names are.
    /// </summary>
    public static class ThemeClasses
    {
        /// <summary>
        /// Each top-level value is exactly its field name, with no group prefix, so
        /// ThemeClasses.LoginIcon yields "LoginIcon". Names declared here need no nested-class
        /// qualifier at call sites.
        /// </summary>
        public const string LoginIcon = "LoginIcon";
        public const string ProgressBar = "ProgressBar";
        public const string ProgressBarTextBold = "ProgressBarTextBold";
        public const string NamingWindow = "NamingWindow";
        public const string NamingWindowFooter = "NamingWindowFooter";
        public const string NamingControl = "NamingControl";
        public const string TableBorders = "TableBorders";
        /// <summary>
        /// The four TableList row names are separate whole strings rather than one base name plus a
        /// modifier. Nothing in this class expresses precedence or exclusion between them, so a row
        /// that is both odd and selected gets whatever combination the calling code chooses to
        /// apply.
        /// </summary>
        public const string TableListSelectedRow = "TableListSelectedRow";
        public const string TableListDisabledRow = "TableListDisabledRow";
        public const string TableListOddRow = "TableListOddRow";
        public const string TableListEvenRow = "TableListEvenRow";
        public const string ImageOnlyButton = "ImageOnlyButton";
        public const string ToolTipLabel = "ToolTipLabel";
        public const string PopupWindowHeightLimiter = "PopupWindowHeightLimiter";

        /// <summary>
        /// Every value in this group equals its field name and begins with AccessLevel, so a lookup
        /// by field name and a text search for the string find the same token. A rename keeps that
        /// correspondence only if both the identifier and the literal are changed together.
        /// </summary>
        public static class AccessLevel
        {
            public const string AccessLevelTableInformationBodyCell = "AccessLevelTableInformationBodyCell";
            public const string AccessLevelTableFloorGroupBodyCell = "AccessLevelTableFloorGroupBodyCell";
            public const string AccessLevelTableAccessItemBodyCell = "AccessLevelTableAccessItemBodyCell";
            public const string AccessLevelTableHeaderCell = "AccessLevelTableHeaderCell";
            /// <summary>
            /// Weekday, weekend and holiday each have one header-cell name here and one body-cell
            /// name a few entries below, giving three parallel pairs of tokens. Another day
            /// category would follow the same pattern only with both a header and a body entry.
            /// </summary>
            public const string AccessLevelTableWeekDayHeaderCell = "AccessLevelTableWeekDayHeaderCell";
            public const string AccessLevelTableWeekendHeaderCell = "AccessLevelTableWeekendHeaderCell";
            public const string AccessLevelTableHolidayHeaderCell = "AccessLevelTableHolidayHeaderCell";
            public const string AccessLevelTableWeekDayBodyCell = "AccessLevelTableWeekDayBodyCell";
            public const string AccessLevelTableWeekendBodyCell = "AccessLevelTableWeekendBodyCell";
            public const string AccessLevelTableHolidayBodyCell = "AccessLevelTableHolidayBodyCell";
            public const string AccessLevelTableDoorComboBoxBodyCell = "AccessLevelTableDoorComboBoxBodyCell";
            public const string AccessLevelRectangleSymbol = "AccessLevelRectangleSymbol";
            public const string AccessLevelRectangleSymbolAlternate = "AccessLevelRectangleSymbolAlternate";
            public const string AccessLevelTimeWatcher = "AccessLevelTimeWatcher";
            public const string AccessLevelFloorGroupListBox = "AccessLevelFloorGroupListBox";
            public const string AccessLevelViewTitleContainer = "AccessLevelViewTitleContainer";
            public const string AccessLevelComboBox = "AccessLevelComboBox";
            public const string AccessLevelTableLabel = "AccessLevelTableLabel";
            public const string AccessLevelFloorGroupContainer = "AccessLevelFloorGroupContainer";
            /// <summary>
            /// The Disable and Enable floor-group symbol names are two independent tokens. Nothing
            /// here marks them as mutually exclusive, so code that reflects a floor group's state
            /// has to apply exactly one of them itself.
            /// </summary>
            public const string AccessLevelFloorGroupSymbolDisable = "AccessLevelFloorGroupSymbolDisable";
            public const string AccessLevelFloorGroupSymbolEnable = "AccessLevelFloorGroupSymbolEnable";
            public const string AccessLevelTableLabels = "AccessLevelTableLabels";
            public const string AccessLevelSelectedRowSymbol = "AccessLevelSelectedRowSymbol";
            public const string AccessLevelScheduleComboBox = "AccessLevelScheduleComboBox";
            public const string AccessLevelIntervalContainerSelected = "AccessLevelIntervalContainerSelected";
            public const string AccessLevelLeftButtonGroup = "AccessLevelLeftButtonGroup";
            public const string AccessLevelLeftButtonGroupFont = "AccessLevelLeftButtonGroupFont";
            public const string AccessLevelNoResults = "AccessLevelNoResults";
            public const string AccessLevelDoorViewListBoxLabel = "AccessLevelDoorViewListBoxLabel";
            public const string AccessLevelLeftControlTopPanel = "AccessLevelLeftControlTopPanel";
            public const string AccessLevelDoorViewListBoxPanel = "AccessLevelDoorViewListBoxPanel";
            public const string AccessLevelFloorGroupDoorViewSymbol = "AccessLevelFloorGroupDoorViewSymbol";
            public const string AccessLevelMainRightContent = "AccessLevelMainRightContent";
            public const string AccessLevelMainTableSection = "AccessLevelMainTableSection";
            public const string AccessLevelTableContainer = "AccessLevelTableContainer";
            public const string AccessLevelTableBody = "AccessLevelTableBody";
            public const string AccessLevelListBoxItemActive = "AccessLevelListBoxItemActive";
            public const string AccessLevelScrollContent = "AccessLevelScrollContent";
        }

        /// <summary>
        /// Values in this group begin with ActionScheduler. The spacing entries carry a number in
        /// their text (5, 15 and 50 for vertical, 30 for horizontal), but that number is only
        /// characters in the string: this class holds no numeric value.
        /// </summary>
        public static class ActionScheduler
        {
            public const string ActionSchedulerWindowListBox = "ActionSchedulerWindowListBox";
            public const string ActionSchedulerSelectedComponent = "ActionSchedulerSelectedDevice";
            public const string ActionSchedulerUnselectedComponent = "ActionSchedulerUnselectedComponent";
            public const string ActionSchedulerCounter = "ActionSchedulerCounter";
            public const string ActionSchedulerSectionHeader = "ActionSchedulerSectionHeader";
            public const string ActionSchedulerContentContainer = "ActionSchedulerContentContainer";
            public const string ActionSchedulerComboBox = "ActionSchedulerComboBox";
            public const string ActionSchedulerSearchBoxWindow = "ActionSchedulerSearchBoxWindow";
            public const string ActionSchedulerMaximumLabel = "ActionSchedulerMaximumLabel";
            public const string ActionSchedulerWindowListBoxBorder = "ActionSchedulerWindowListBoxBorder";
            public const string ActionSchedulerWindowListBoxTopBorder = "ActionSchedulerWindowListBoxTopBorder";
            public const string ActionSchedulerTopMainPanel = "ActionSchedulerTopMainPanel";
            public const string ActionSchedulerTablePanel = "ActionSchedulerTablePanel";
            public const string ActionSchedulerEditTopPanel = "ActionSchedulerEditTopPanel";
            public const string ActionSchedulerEditMainContainer = "ActionSchedulerEditMainContainer";
            public const string ActionSchedulerMaskTextBox = "ActionSchedulerMaskTextBox";
            /// <summary>
            /// The three vertical-spacing entries are declared in the order 15, 50, 5. Declaration
            /// order has no effect because each constant stands alone, so the entries can be
            /// reordered or regrouped without changing any value.
            /// </summary>
            public const string ActionSchedulerVerticalSpacing15 = "ActionSchedulerVerticalSpacing15";
            public const string ActionSchedulerVerticalSpacing50 = "ActionSchedulerVerticalSpacing50";
            public const string ActionSchedulerVerticalSpacing5 = "ActionSchedulerVerticalSpacing5";
            public const string ActionSchedulerPairBoxSpacing = "ActionSchedulerPairBoxSpacing";
            public const string ActionSchedulerComponentContainer = "ActionSchedulerComponentContainer";
            public const string ActionSchedulerHorizontalSpacing30 = "ActionSchedulerHorizontalSpacing30";
            public const string ActionSchedulerComponentPanel = "ActionSchedulerComponentPanel";
            public const string ActionSchedulerTagComboBox = "ActionSchedulerTagComboBox";
            public const string ActionSchedulerComponentWindowContainer = "ActionSchedulerComponentWindowContainer";
            public const string ActionSchedulerBottomLeftContainer = "ActionSchedulerBottomLeftContainer";

        }

        public static class AutoComplete
        {
            public const string AutoCompleteContainer = "AutoCompleteContainer";
        }

        /// <summary>
        /// Two short field names gain a Calendar prefix in their value: PeriodComboBox gives
        /// "CalendarPeriodComboBox" and NumericUpDown gives "CalendarNumericUpDown". CalendarPopup,
        /// TimePickerPanel and TimeSelectorContentHolder keep their names unchanged, so only some
        /// tokens here carry the group's word in their text.
        /// </summary>
        public static class Calendar
        {
            public const string CalendarPopup = "CalendarPopup";
            public const string TimePickerPanel = "TimePickerPanel";
            public const string PeriodComboBox = "CalendarPeriodComboBox";
            public const string NumericUpDown = "CalendarNumericUpDown";
            public const string TimeSelectorContentHolder = "TimeSelectorContentHolder";
        }

        /// <summary>
        /// None of these values carries a Camera prefix, so the text is as generic as the field
        /// name, for example "PlaceHolder" and "SquareButton". Any other constant given the same
        /// text would be indistinguishable from these to the code that reads the string.
        /// Video.Camera is a different member with its own text.
        /// </summary>
        public static class Camera
        {
            public const string CameraContainer = "CameraContainer";
            public const string PlaceHolder = "PlaceHolder";
            public const string CameraRoundedPanel = "CameraRoundedPanel";
            public const string SnapShot = "SnapShot";
            public const string SquareButton = "SquareButton";
        }
        
        /// <summary>
        /// Values in this group mix prefixes: some start with CardHolder, some with Cardholder
        /// (lowercase h, as in ValidLabel and ItemViewHolder), some with Csv, HID or Barcode, and
        /// some are bare. CardHolderContainer maps to the shorter "CardHolder" and
        /// TopPanelContainer to "TopPanel". When tracing where a value is matched, search for the
        /// literal text in both casings rather than for the field name.
        /// </summary>
        public static class CardHolder
        {
            public const string CardHolderContainer = "CardHolder";
            public const string HeaderContainer = "HeaderContainer";
            public const string HeaderLeftPanelContainer = "HeaderLeftPanelContainer";
            public const string HeaderRightPanelContainer = "HeaderRightPanelContainer";
            /// <summary>
            /// The only hyphenated value in the file; other groups join parts with a dot
            /// (GridView., Menu., Video.) or by plain concatenation. The hyphen is part of the
            /// token, so it has to be reproduced exactly wherever the string is compared.
            /// </summary>
            public const string HeaderRightPanelTable = "CardHolder-HeaderRightPanelTable";
            public const string TopPanelContainer = "TopPanel";
            /// <summary>
            /// The CardHolder selection token is "CardHolderSelected". GridView.Selected,
            /// SwitchAccount.Selected and OperationReport.SelectedUserClass each carry different
            /// text, so no single selection string is shared between these areas.
            /// </summary>
            public const string Selected = "CardHolderSelected";
            public const string AdditionnalInfoTextBold = "AdditionnalInfoTextBold";
            /// <summary>
            /// The Csv names cover a control container, a gray label, processing and completed
            /// pages, a progress-bar container, padded content and a wizard step. Each is an
            /// independent token whose value equals its field name.
            /// </summary>
            public const string CsvControlContainer = "CsvControlContainer";
            public const string CsvControlGrayFontLabel = "CsvControlGrayFontLabel";
            /// <summary>
            /// HIDTitle is the one HID entry whose value differs from its field name: it maps to
            /// "HIDContainerTitle". HIDContainer, HIDTable and HIDPairBox equal their names.
            /// </summary>
            public const string HIDContainer = "HIDContainer";
            public const string HIDTitle = "HIDContainerTitle";
            public const string HIDTable = "HIDTable";
            public const string HIDPairBox = "HIDPairBox";
            public const string StackPanelHorizontalSpacingSmall = "StackPanelVerticalSpacingSmall";
            public const string ImportCompleteContainer = "ImportCompleteContainer";
            public const string CsvProcessingPage = "CsvProcessingPage";
            public const string CsvCompletedPage = "CsvCompletedPage";
            public const string CsvProgressBarContainer = "CsvProgressBarContainer";
            public const string CsvPaddedContent = "CsvPaddedContent";
            public const string CsvWizardStepContent = "CsvWizardStepContent";
            public const string BarcodeOptionsPanel = "BarcodeOptionsPanel";
            public const string BarcodeOptionsRadioGroup = "BarcodeOptionsRadioGroup";
            public const string BarcodeComboBox = "BarcodeComboBox";
            public const string BarcodeTextBox = "BarcodeTextBox";
            public const string SignatureImageBox = "SignatureImageBox";
            public const string ValidLabel = "CardholderValidLabel";
            public const string BadgeContentPanel = "BadgeContentPanel";
            public const string BarcodeDescriptionLabel = "BarcodeDescriptionLabel";
            public const string ImportButton = "ImportButtonContent";
            public const string StatusWidgetIcon = "StatusWidgetIcon";
            public const string ItemViewHolder = "CardholderItemViewHolder";
        }

        /// <summary>
        /// Names here begin with Configuration and cover parts of a schedule edit view and main
        /// view (header, left and right content, door-view content and buttons), along with
        /// placement and spacing presets. The long compound entry holds everything its name lists
        /// in one token, so a consumer cannot apply just part of it through this string.
        /// </summary>
        public static class ConfigurationSchedule
        {
            public const string ConfigurationSchedulePlaceholderBoldItalicFont = "ConfigurationSchedulePlaceholderBoldItalicFont";
            public const string ConfigurationSchedulePlaceholderItalicFont = "ConfigurationSchedulePlaceholderItalicFont";
            public const string ConfigurationScheduleEditMainContent = "ConfigurationScheduleEditMainContent";
            public const string ConfigurationScheduleEditHeaderContent = "ConfigurationScheduleEditHeaderContent";
            public const string ConfigurationScheduleEditComponentsHorizontalSpacing = "ConfigurationScheduleEditComponentsHorizontalSpacing";
            public const string ConfigurationScheduleEditComponentsHorizontalPlacementLeft = "ConfigurationScheduleEditComponentsHorizontalPlacementLeft";
            public const string ConfigurationScheduleMainContent = "ConfigurationScheduleMainContent";
            public const string ConfigurationScheduleMainLeftContent = "ConfigurationScheduleMainLeftContent";
            public const string ConfigurationScheduleMainComponentsMargins15_0 = "ConfigurationScheduleMainComponentsPadding15_0";
            public const string ConfigurationScheduleMainComponentsVerticalSpacing15 = "ConfigurationScheduleMainComponentsVerticalSpacing15_0";
            public const string ConfigurationScheduleMainComponentsVerticalSpacing10 = "ConfigurationScheduleMainComponentsVerticalSpacing10";
            public const string ConfigurationScheduleMainRightContent = "ConfigurationScheduleMainRightContent";
            public const string ConfigurationScheduleMainRightContentStack = "ConfigurationScheduleMainRightContentStack";
            public const string ConfigurationScheduleMainComponentsVerticalPlacementFitAndBackgroundGrey = "ConfigurationScheduleMainComponentsVerticalPlacementFitAndBackgroundGrey";
            public const string ConfigurationScheduleDoorViewContent = "ConfigurationScheduleDoorViewContent";
            public const string ConfigurationScheduleDoorViewButtonContent = "ConfigurationScheduleDoorViewButtonContent";
            public const string ConfigurationScheduleDoorViewTableContent = "ConfigurationScheduleDoorViewTableContent";
            /// <summary>
            /// The only value in this group that starts with ConfigurationExtendedSchedule instead
            /// of ConfigurationSchedule, so a prefix search on ConfigurationSchedule does not find
            /// it.
            /// </summary>
            public const string ConfigurationExtendedScheduleHorizontalSpacing = "ConfigurationExtendedScheduleHorizontalSpacing";
        }

        /// <summary>
        /// The largest group, divided by blank lines into blocks: reader and door configuration,
        /// controller configuration, visitor-call settings, information display and wireless locks.
        /// Values in the first two blocks all start with Controller; the later three blocks use
        /// VisitorCallSettings, Information or WirelessLock as their prefixes instead, so their
        /// text carries no mark of this group.
        /// </summary>
        public static class Controller
        {
            public const string WizardMainContainer = "ControllerWizardMainContainer";
            /// <summary>
            /// Three reader families share one shape: IoSmartReader, OSDPReader and
            /// OSDPioSmartReader each have a base name plus RowContainer, SerialNumber, Door,
            /// KeyPad, TerminalPanel and Remove entries, and the two OSDP families also have
            /// Address. Every value is the field name with Controller prepended, for example
            /// IoSmartReaderDoor gives "ControllerIoSmartReaderDoor".
            /// </summary>
            public const string IoSmartReader = "ControllerIoSmartReader";
            public const string IoSmartReaderRowContainer = "ControllerIoSmartReaderRowContainer";
            public const string IoSmartReaderSerialNumber = "ControllerIoSmartReaderSerialNumber";
            public const string IoSmartReaderDoor = "ControllerIoSmartReaderDoor";
            public const string IoSmartReaderKeyPad = "ControllerIoSmartReaderKeyPad";
            public const string IoSmartReaderTerminalPanel = "ControllerIoSmartReaderTerminalPanel";
            public const string IoSmartReaderRemove = "ControllerIoSmartReaderRemove";
            public const string OSDPReader = "ControllerOSDPReader";
            public const string OSDPReaderRowContainer = "ControllerOSDPReaderRowContainer";
            public const string OSDPReaderAddress = "ControllerOSDPReaderAddress";
            public const string OSDPReaderSerialNumber = "ControllerOSDPReaderSerialNumber";
            public const string OSDPReaderDoor = "ControllerOSDPReaderDoor";
            public const string OSDPReaderKeyPad = "ControllerOSDPReaderKeyPad";
            public const string OSDPReaderTerminalPanel = "ControllerOSDPReaderTerminalPanel";
            public const string OSDPReaderRemove = "ControllerOSDPReaderRemove";
            public const string OSDPioSmartReader = "ControllerOSDPioSmartReader";
            public const string OSDPioSmartReaderRowContainer = "ControllerOSDPioSmartReaderRowContainer";
            public const string OSDPioSmartReaderAddress = "ControllerOSDPioSmartReaderAddress";
            public const string OSDPioSmartReaderSerialNumber = "ControllerOSDPioSmartReaderSerialNumber";
            public const string OSDPioSmartReaderDoor = "ControllerOSDPioSmartReaderDoor";
            public const string OSDPioSmartReaderKeyPad = "ControllerOSDPioSmartReaderKeyPad";
            public const string OSDPioSmartReaderTerminalPanel = "ControllerOSDPioSmartReaderTerminalPanel";
            public const string OSDPioSmartReaderRemove = "ControllerOSDPioSmartReaderRemove";
            /// <summary>
            /// The door-config control comes in several variants (plain, NoBorder, Merged,
            /// MergedReview, Review, ReviewPropertyCheck), each a standalone token. Three
            /// inner-container entries use ControllerDoorConfigControlInner in their text, for
            /// example DoorConfigInnerContainerOptions gives
            /// "ControllerDoorConfigControlInnerOptions", while DoorConfigReaderType gives
            /// "ControllerDoorConfigReaderType".
            /// </summary>
            public const string DoorConfigControl = "ControllerDoorConfigControl";
            public const string DoorConfigControlNoBorder = "ControllerDoorConfigControlNoBorder";
            public const string DoorConfigMergedControl = "ControllerDoorConfigMergedControl";
            public const string DoorConfigMergedReviewControl = "ControllerDoorConfigMergedReviewControl";
            public const string DoorConfigReviewControl = "ControllerDoorConfigReviewControl";
            public const string DoorConfigReviewPropertyCheckControl = "ControllerDoorConfigReviewPropertyCheckControl";
            public const string DoorConfigInnerContainer = "ControllerDoorConfigControlInnerContainer";
            public const string DoorConfigInnerContainerOptions = "ControllerDoorConfigControlInnerOptions";
            public const string DoorConfigReaderType = "ControllerDoorConfigReaderType";
            public const string DoorConfigInnerContainerDoors = "ControllerDoorConfigControlInnerDoors";
            public const string DoorConfigMergedTitle = "ControllerDoorConfigMergedTitle";
            public const string ControllerSubTypeConfigControl = "ControllerSubTypeConfigControl";
            public const string ControllerImage = "ControllerImage";

            /// <summary>
            /// In the controller-config block each value is identical to its field name. Its three
            /// padding entries embed 15LR, 15 and 30 in their text; as elsewhere, those digits are
            /// only characters of the token and are not read as numbers anywhere in this file.
            /// </summary>
            public const string ControllerConfigControl = "ControllerConfigControl";
            public const string ControllerConfigControlStackSize = "ControllerConfigControlStackSize";
            public const string ControllerConfigReaderWarning = "ControllerConfigReaderWarning";
            public const string ControllerConfigTitle = "ControllerConfigTitle";
            public const string ControllerConfigPairBox = "ControllerConfigPairBox";
            public const string ControllerConfigErrorMessageLabel = "ControllerConfigErrorMessageLabel";
            public const string ControllerConfigControlStackLighterGreyBack = "ControllerConfigControlStackLighterGreyBack";
            public const string ControllerConfigControlStack15LRPadding = "ControllerConfigControlStack15LRPadding";
            public const string ControllerConfigControlStack15Padding = "ControllerConfigControlStack15Padding";
            public const string ControllerConfigControlStack30Padding = "ControllerConfigControlStack30Padding";

            /// <summary>
            /// Visitor-call settings names equal their field names and begin with
            /// VisitorCallSettings, covering a control, section, sub-section, combo box, numeric
            /// up-down and pair box.
            /// </summary>
            public const string VisitorCallSettingsControl = "VisitorCallSettingsControl";
            public const string VisitorCallSettingsSection = "VisitorCallSettingsSection";
            public const string VisitorCallSettingsSubSection = "VisitorCallSettingsSubSection";
            public const string VisitorCallSettingsComboBox = "VisitorCallSettingsComboBox";
            public const string VisitorCallSettingsNumericUpDown = "VisitorCallSettingsNumericUpDown";
            public const string VisitorCallSettingsPairBox = "VisitorCallSettingsPairBox";

            /// <summary>
            /// InformationControl and InformationComboBox in this block have exactly the same text
            /// as Site.InformationControl and Door.InformationComboBox, so anything matching those
            /// strings treats the places alike. Editing one literal separates them; editing all of
            /// them keeps them tied.
            /// </summary>
            public const string InformationControl = "InformationControl";
            public const string InformationSection = "InformationSection";
            public const string InformationSubSection = "InformationSubSection";
            public const string InformationGreyLabel = "InformationGreyLabel";
            public const string InformationVersionValueLabel = "InformationVersionValueLabel";
            public const string InformationComboBox = "InformationComboBox";
            public const string InformationPairBox = "InformationPairBox";
            public const string InformationVersionLabel = "InformationVersionLabel";
            public const string InformationDockPanel = "InformationDockPanel";

            /// <summary>
            /// Wireless-lock names equal their field names: a base name, a row container and row
            /// parts (device label, description and id text boxes, check box, remove), then a
            /// footer panel and a footer gray-label rule.
            /// </summary>
            public const string WirelessLock = "WirelessLock";
            public const string WirelessLockRowContainer = "WirelessLockRowContainer";
            public const string WirelessLockDeviceLabel = "WirelessLockDeviceLabel";
            public const string WirelessLockDescriptionTextBox = "WirelessLockDescriptionTextBox";
            public const string WirelessLockRowCheckBox = "WirelessLockRowCheckBox";
            public const string WirelessLockIdTextBox = "WirelessLockIdTextBox";
            public const string WirelessLockRemove = "WirelessLockRemove";
            public const string WirelessLockFooterPanel = "WirelessLockFooterPanel";
            public const string WirelessLockFooterGrayLabelRule = "WirelessLockFooterGrayLabelRule";
        }

        /// <summary>
        /// All values start with CustomReport and equal their field names: a list box, inner main
        /// container, choose-report label, scroll content and right control panel.
        /// </summary>
        public static class CustomReport
        {
            public const string CustomReportListBox = "CustomReportListBox";
            public const string CustomReportInnerMainContainer = "CustomReportInnerMainContainer";
            public const string CustomReportChooseReportLabel = "CustomReportChooseReportLabel";
            public const string CustomReportScrollContent = "CustomReportScrollContent";
            public const string CustomReportRightControlPanel = "CustomReportRightControlPanel";
        }

        /// <summary>
        /// Besides layout names, this group holds device-state tokens (Disconnected, Deactivated,
        /// Activated, Ready, PreAlarm, Alarm) as bare words equal to their field names, next to
        /// large and small state-icon names. Which state token a device receives is decided by
        /// calling code; nothing here maps states to tokens.
        /// </summary>
        public static class Device
        {
            public const string DeviceFilterBar = "DeviceFilterBar";
            public const string DeviceActionBar = "DeviceActionBar";
            public const string LargeStateIcon = "LargeStateIcon";
            public const string SmallStateIcon = "SmallStateIcon";
            public const string ActionContainer = "ActionContainer";
            public const string ActionContainerRight = "ActionContainerRight";
            public const string TempButtonImage = "TempButtonImage";
            /// <summary>
            /// State values carry no Device prefix, so Device.Activated is "Activated" while
            /// Menu.Activated is the distinct "Menu.Activated"; the two never match each other.
            /// </summary>
            public const string Disconnected = "Disconnected";
            public const string Deactivated = "Deactivated";
            public const string Activated = "Activated";
            public const string Ready = "Ready";
            public const string PreAlarm = "PreAlarm";
            public const string Alarm = "Alarm";

            /// <summary>
            /// The last-access panel and its message label close the group; both values equal their
            /// field names.
            /// </summary>
            public const string LastAccessPanel = "LastAccessPanel";
            public const string LastAccessMessageLabel = "LastAccessMessageLabel";
        }

        /// <summary>
        /// The first four values start with Door; the rest are bare words such as "SwitchButton"
        /// and "RexComboBox". Door.SwitchButton is separate from MainTab.SwitchButton, whose text
        /// is "TabSwitchButton".
        /// </summary>
        public static class Door
        {
            public const string DoorContainer = "DoorContainer";
            public const string DoorCommentSection = "DoorCommentSection";
            public const string DoorEditPadding = "DoorEditPadding";
            public const string DoorEditErrorMessageLabel = "DoorEditErrorMessageLabel";
            public const string WirelessIcon = "WirelessIcon";
            public const string InformationSwitchButton = "InformationSwitchButton";
            public const string SwitchButton = "SwitchButton";
            /// <summary>
            /// Same text as Controller.InformationComboBox, so to any string comparison the two are
            /// one token.
            /// </summary>
            public const string InformationComboBox = "InformationComboBox";
            public const string ContactComboBox = "ContactComboBox";
            public const string AssociationComboBox = "AssociationComboBox";
            public const string AssociationPairBox = "AssociationPairBox";
            public const string RelockOnRexPanel = "RelockOnRexPanel";
            public const string RexComboBox = "RexComboBox";
            public const string TimeEntryMaskedTextBox = "TimeEntryMaskedTextBox";
            public const string FirstPersonPanel = "FirstPersonPanel";
            public const string KeypadPanel = "KeypadPanel";
            public const string KeypadCardPinPanel = "KeypadCardPinPanel";
            public const string KeypadRadioButtonGroupPanel = "KeypadRadioButtonGroupPanel";
            public const string AutomaticChangesComboBox = "AutomaticChangesComboBox";
        }

        public static class EditHeaderControl
        {
            public const string MainPanel = "EditHeaderControlPanel";
        }

        /// <summary>
        /// Values start with Enrollment, except UnassignedEnrollmentWindow, and each equals its
        /// field name. The two card pair-box entries differ only by the 5 or 10 in their text; they
        /// are separate tokens, so choosing between them means using one constant or the other.
        /// </summary>
        public static class Enrollment
        {
            public const string EnrollmentNoticeButton = "EnrollmentNoticeButton";
            public const string UnassignedEnrollmentWindow = "UnassignedEnrollmentWindow";
            public const string EnrollmentStatusWindow = "EnrollmentStatusWindow";
            public const string EnrollmentStatusColumn = "EnrollmentStatusColumn";
            public const string EnrollmentStatusActionBar = "EnrollmentStatusActionBar";
            public const string EnrollmentStatusTitle = "EnrollmentStatusTitle";
            public const string EnrollmentStatusValue = "EnrollmentStatusValue";
            public const string EnrollmentWizardCenterStack = "EnrollmentWizardCenterStack";
            public const string EnrollmentWizardInstructionStack = "EnrollmentWizardInstructionStack";
            public const string EnrollmentWizardActionBarStack = "EnrollmentWizardActionBarStack";
            public const string EnrollmentWizardCard = "EnrollmentWizardCard";
            public const string EnrollmentWizardCardTitle = "EnrollmentWizardCardTitle";
            public const string EnrollmentWizardCardContent = "EnrollmentWizardCardContent";
            public const string EnrollmentWizardCardRadioGroupGrid = "EnrollmentWizardCardRadioGroupGrid";
            public const string EnrollmentWizardCardPairBox5Spacing = "EnrollmentWizardCardPairBox5Spacing";
            public const string EnrollmentWizardCardPairBox10Spacing = "EnrollmentWizardCardPairBox10Spacing";
            public const string EnrollmentScrollContent = "EnrollmentScrollContent";
        }

        /// <summary>
        /// Three error tokens at control, widget and window scope. Error comes last in each value
        /// rather than as a leading prefix, unlike most groups, so a prefix search for Error finds
        /// none of them.
        /// </summary>
        public static class Error
        {
            public const string ControlError = "ControlError";
            public const string WidgetError = "WidgetError";
            public const string WindowError = "WindowError";
        }

        /// <summary>
        /// Event values mostly start with Event; DescriptionCellWidth and NewEventsButtonOverlay do
        /// not. TimeLabel, ColorCell and ColorColumn gain the Event prefix in their value, for
        /// example ColorCell gives "EventColorCell". EventImage has Cell, Demi and Quarter
        /// variants, each a separate token.
        /// </summary>
        public static class Event
        {
            public const string EventIconsCell = "EventIconsCell";
            public const string EventImage = "EventImage";
            public const string EventImageCell = "EventImageCell";
            public const string EventImageDemi = "EventImageDemi";
            public const string EventImageQuarter = "EventImageQuarter";
            public const string EventCellWidth = "EventCellWidth";
            public const string DescriptionCellWidth = "DescriptionCellWidth";
            public const string TimeLabel = "EventTimeLabel";
            public const string EventRow = "EventRow";
            public const string ColorCell = "EventColorCell";
            public const string ColorColumn = "EventColorColumn";
            public const string NewEventsButtonOverlay = "NewEventsButtonOverlay";
        }

        /// <summary>
        /// Short field names expand to values prefixed ExpandCollapse; HeaderPairBox also gains
        /// Toggle, giving "ExpandCollapseToggleHeaderPairBox".
        /// </summary>
        public static class ExpandCollapse
        {
            public const string MainControl = "ExpandCollapseMainControl";
            public const string SectionHeader = "ExpandCollapseSectionHeader";
            public const string ToggleImageBox = "ExpandCollapseToggleImageBox";
            public const string HeaderPairBox = "ExpandCollapseToggleHeaderPairBox";
        }

        public static class FullStatus
        {
            public const string FullStatusContent = "FullStatusContent";
        }

        /// <summary>
        /// OptionalDialog maps to "GenericOptionalDialog", not to a name starting with
        /// GenericErrorWindow like the main panel.
        /// </summary>
        public static class GenericErrorWindow
        {
            public const string GenericErrorWindowMainPanel = "GenericErrorWindowMainPanel";
            public const string OptionalDialog = "GenericOptionalDialog";
        }

        /// <summary>
        /// Several values use a dotted GridView. prefix (DeviceGridView, ChooseReportGridView,
        /// DeviceItemPanel, DeviceDescription, DeviceStatusIcons, Small, Big, TableWithBorder); the
        /// rest are bare words or, for Selected, the undotted "GridViewSelected". The dot is part
        /// of each token, so it has to be reproduced exactly wherever the string is matched.
        /// </summary>
        public static class GridView
        {
            public const string DeviceGridView = "GridView.DeviceGridView";
            public const string ChooseReportGridView = "GridView.ChooseReportGridView";
            public const string DeviceItemPanel = "GridView.DeviceItemPanel";
            public const string DeviceDescription = "GridView.DeviceDescription"; 
            public const string DeviceStatusIcons = "GridView.DeviceStatusIcons";
            public const string CardHolderItemPanel = "CardHolderItemPanel";
            public const string Small = "GridView.Small";
            public const string Big = "GridView.Big";
            public const string UserProfilPanel = "UserProfilPanel";
            public const string UserInfoPanel = "UserInfoPanel";
            public const string UserNoProfilPanel = "UserNoProfilPanel";
            public const string TableWithBorder = "GridView.TableWithBorder";
            /// <summary>
            /// ToolTipPanel, ViewModePanel and DockPanel are bare, generic text with no group
            /// prefix; any other constant later given the same text would become the same token.
            /// </summary>
            public const string ToolTipPanel = "ToolTipPanel";
            public const string ViewModePanel = "ViewModePanel";
            public const string DockPanel = "DockPanel";
            public const string Selected = "GridViewSelected";
        }

        /// <summary>
        /// No value here begins with the class name: the first block uses a Connection prefix and
        /// the second a HardwareConnection prefix. HardwareConnectionIpAddressTextBox maps to
        /// "HardwareConnectionIpAddress", so search by the literal when tracing it.
        /// </summary>
        public static class HardwareConnectionView
        {
            public const string ConnectionMainContent = "ConnectionMainContent";
            public const string ConnectionRightContent = "ConnectionRightContent";
            public const string ConnectionLeftContent = "ConnectionLeftContent";
            public const string ConnectionRightInnerContent = "ConnectionRightInnerContent";
            public const string ConnectionLeftInnerContent = "ConnectionLeftInnerContent";
            public const string ConnectionMacMaskedTextBox = "ConnectionMacMaskedTextBox";
            public const string ConnectionCommunicationMaskedTextBox = "ConnectionCommunicationMaskedTextBox";
            public const string ConnectionPortMaskedTextBox = "ConnectionPortMaskedTextBox";
            public const string ConnectionControllerLoopComboBox = "ConnectionControllerLoopComboBox";
            public const string ConnectionProtocolSwitch = "ConnectionProtocolSwitch";
            public const string HardwareConnectionMainContainer = "HardwareConnectionMainContainer";
            public const string HardwareConnectionIpAddressTextBox = "HardwareConnectionIpAddress";
            public const string HardwareConnectionDomainNameTextBox = "HardwareConnectionDomainNameTextBox";
            public const string HardwareConnectionIpAddressDomainNameGroup = "HardwareConnectionIpAddressDomainNameGroup";
            public const string HardwareConnectionDomainNameContent = "HardwareConnectionDomainNameContent";
            public const string HardwareConnectionDnsButton = "HardwareConnectionDnsButton";
            public const string HardwareConnectionDefaultIpAddressContent = "HardwareConnectionDefaultIpAddressContent";
        }

        /// <summary>
        /// Values mix Harware, Hardware, Relay and bare prefixes, and SingleSelectionButton uses
        /// the dotted "HarwareSetup." form. Search for the literal text rather than the group name
        /// when tracing where one of these is matched.
        /// </summary>
        public static class HardwareSetup
        {
            public const string HarwareSetupContainer = "HarwareSetupContainer";
            public const string CommentTextBox = "HardwareCommentSection";
            public const string HardwareSetupSidePadding = "HardwareSetupSidePadding";
            public const string HarwareSetupMaxCharacterComboBox = "HarwareSetupMaxCharacterComboBox";
            public const string RelayCustomErrorContainer = "RelayCustomErrorContainer";
            public const string RelayActivationTimerContainer = "RelayActivationTimerContainer";
            public const string HardwareCrudDeviceTopContainer = "HardwareCrudDeviceTopContainer";
            public const string TextBoxErrorMessagePairBox = "TextBoxErrorMessagePairBox";
            public const string ConnectionHeaderPanel = "ConnectionHeaderPanel";
            public const string SubSectionTitleLabel = "SubSectionTitleLabel";
            /// <summary>
            /// Same text as Site.NoResultLabel and SwitchAccount.NoResultLabel; all three are a
            /// single token to any string comparison.
            /// </summary>
            public const string NoResultLabel = "NoResultLabel";
            public const string SingleSelectionButton = "HarwareSetup.SingleSelectionButton";
            public const string HardwareSetupInputComboBoxSize = "HardwareSetupInputComboxSize";
        }

        /// <summary>
        /// HierarchyLastSession maps to "HierarchySessionLast", with the last two words in the
        /// other order, and the final two entries use a Hardware prefix instead of Hierarchy.
        /// </summary>
        public static class Hierarchy
        {
            public const string HierarchyMainPanel = "HierarchyMainPanel";
            public const string HierarchySession = "HierarchySession";
            public const string HierarchySessionHeader = "HierarchySessionHeader";
            public const string HierarchyLastSession = "HierarchySessionLast";
            public const string HierarchyCounter = "HierarchyCounter";
            public const string HierarchyStateIcon = "HierarchyStateIcon";
            public const string HierarchyItem = "HierarchyItem";
            public const string HardwareIcon = "HardwareIcon";
            public const string NoDevicesSelected = "HardwareNoDevicesSelected";
        }

        /// <summary>
        /// Values start with Holiday except AssignedCellWidth. Several short field names expand in
        /// the value, for example MainPanelPadding gives "HolidayPadding" and Icon gives
        /// "HolidayIcon".
        /// </summary>
        public static class Holiday
        {
            public const string ActionBar = "HolidayActionBar";
            public const string ButtonsActionBar = "HolidayButtonsActionBar";
            public const string DarkSectionPadding = "HolidayDarkSectionPadding";
            public const string MainPanelPadding = "HolidayPadding";
            public const string DatePairBoxPadding = "HolidayDatePairBoxPadding";
            public const string AssignedCellWidth = "AssignedCellWidth";
            public const string HolidayTypeCellWidth = "HolidayTypeCellWidth";
            public const string HolidayCellWidth = "HolidayCellWidth";
            public const string Icon = "HolidayIcon";
        }

        public static class Home
        {
            public const string HomeImageContainer = "HomeImageContainer";
            public const string HomeDefaultImage = "HomeDefaultImage";
        }

        /// <summary>
        /// GreyBox here is "LinkCardHolderGreyBox", distinct from Map.GreyBox's bare "GreyBox",
        /// while GreyBoxContent is the unprefixed "GreyBoxContentSize". LinkedWithLabel also
        /// carries no group prefix.
        /// </summary>
        public static class LinkCardHolder
        {
            public const string BlackBox = "LinkCardHolderBlackBox";
            public const string GreyBox = "LinkCardHolderGreyBox";
            public const string GreyBoxContent = "GreyBoxContentSize";
            public const string TextBox = "LinkCardHolderTextBox";
            public const string LinkedWithLabel = "LinkedWithLabel";
        }

        /// <summary>
        /// LoaderContainer's value is "LoaderControl", while LazyLoaderContainer keeps its field
        /// name as its value.
        /// </summary>
        public static class Loader
        {
            public const string LoaderContainer = "LoaderControl";
            public const string LazyLoaderContainer = "LazyLoaderContainer";
        }

        /// <summary>
        /// Values mostly begin with Tab rather than MainTab; SplitControl uses
        /// "MainTabSplitControl", and SecondTabTitle, SplitTabHeader, SplitTabButton,
        /// SplitTabButtonOffset, ActiveSplitControl and UndockedTabContainer carry Tab or Split
        /// elsewhere in the word, so a prefix search on Tab misses them.
        /// </summary>
        public static class MainTab
        {
            public const string TabsContainer = "TabsContainer";
            public const string TabAddNewButton = "TabAddNewButton";
            public const string ActionButton = "TabActionButton";
            public const string MoreButton = "TabMoreButton";
            public const string SwitchButton = "TabSwitchButton";
            public const string WatchlistButton = "TabWatchlistButton";
            public const string ActionButtonContainer = "TabActionButtonContainer";
            public const string TabTitle = "TabTitle";
            public const string SecondTabTitle = "SecondTabTitle";
            public const string TabTitleImage = "TabTitleImage";
            public const string TabHeader = "TabHeader";
            public const string SplitControl = "MainTabSplitControl";
            public const string SplitTabHeader = "SplitTabHeader";
            public const string SplitTabButton = "SplitTabButton";
            public const string SplitTabButtonOffset = "SplitTabButtonOffset";
            public const string ActiveSplitControl = "ActiveSplitControl";
            public const string UndockedTabContainer = "UndockedTabContainer";
        }

        /// <summary>
        /// TempButton, MaskedTextBox, FullscreenButton and MapBuilderSideBar carry Map in their
        /// text; the remaining entries are bare, so Map.GreyBox is the generic "GreyBox" and
        /// differs from LinkCardHolder.GreyBox.
        /// </summary>
        public static class Map
        {
            public const string TempButton = "MapTempButton";
            public const string MaskedTextBox = "MapMaskedTextBox";
            public const string FullscreenButton = "MapFullscreenButton";
            public const string MapBuilderSideBar = "MapBuilderSideBar";
            public const string ItalicWarningLabel = "ItalicWarningLabel";
            public const string TreeViewWidget = "TreeViewWidget";
            public const string TreeViewRoot = "TreeViewRoot";
            public const string TreeViewElement1 = "TreeViewElement";
            public const string GreyBox = "GreyBox";
        }

        /// <summary>
        /// MenuContainer's value is just "Menu", the same text as the class name. Entries use three
        /// forms: the dotted Menu. prefix, a dotted MenuItem. prefix for ImageBoxVariable, and bare
        /// words for HeaderLabel and MenuItemIcon.
        /// </summary>
        public static class Menu
        {
            public const string MenuContainer = "Menu";
            public const string MoreButton = "Menu.MoreButton";
            public const string Activated = "Menu.Activated";
            public const string HomeSection = "Menu.HomeSection";
            public const string HeaderLabel = "HeaderLabel";
            public const string MenuItemTitle = "Menu.MenuItemTitle";
            public const string MenuItemIcon = "MenuItemIcon";
            public const string ImageBoxVariable = "MenuItem.ImageBoxVariable";
        }

        /// <summary>
        /// Values start with NativeWindow, Window or the dotted NativeWindow. form;
        /// WindowHeaderTitle and the two WindowControl containers omit Native from their text.
        /// </summary>
        public static class NativeWindow
        {

            public const string NativeWindowHeader = "NativeWindowHeader";
            public const string NativeWindowHeaderIcon = "NativeWindowHeaderIcon";
            public const string WindowHeaderTitle = "WindowHeaderTitle";
            public const string WindowControlContainer = "WindowControlContainer";
            public const string WindowControlFooterContainer = "WindowControlFooterContainer";
            public const string NativeWindowContainer = "NativeWindowContainer";
            public const string LabelButton = "NativeWindow.LabelButton";
            public const string SplitButtonHolder = "NativeWindow.SplitButtonHolder";
            public const string leftPanel = "NativeWindow.CenterPanel";
        }

        /// <summary>
        /// Mixes six string tokens, each prefixed Notification, with two numeric limits. StepButton
        /// and StepButtonEnabled are separate tokens, so how they are combined for an enabled step
        /// is decided by calling code.
        /// </summary>
        public static class Notification
        {
            public const string Control = "NotificationControl";
            public const string Footer = "NotificationFooter";
            public const string StepPanel = "NotificationStepPanel";
            public const string Message = "NotificationMessage";
            public const string StepButton = "NotificationStepButton";
            public const string StepButtonEnabled = "NotificationStepButtonEnabled";
            /// <summary>
            /// NotificationMaxWidth and NotificationMaxHeight are the only non-string members in
            /// the file: const double values copied into callers just like the strings. No unit is
            /// stated here; the consuming code decides how 955 and 515 are interpreted.
            /// </summary>
            public const double NotificationMaxWidth = 955;
            public const double NotificationMaxHeight = 515;
        }

        /// <summary>
        /// Every value starts with Common, a prefix shared with the TopBar group but not with the
        /// class name Offsets. The numbers and side words are only part of the text;
        /// Offset20Top10Right, for example, is one token, not two offsets combined.
        /// </summary>
        public static class Offsets
        {
            public const string Offset10Top = "CommonOffset10Top";
            public const string Offset10TopBottom = "CommonOffset10TopBottom";
            public const string Offset10Bottom = "CommonOffset10Bottom";
            public const string Offset15UpDown = "CommonOffset15UpDown";
            public const string Offset20AllAround = "CommonOffset20AllAround";
            public const string Offset20TopRight = "CommonOffset20TopRight";
            public const string Offset20Top10Right = "CommonOffset20Top10Right";
            public const string Offset20LeftRight = "CommonOffset20LeftRight";
            public const string Offset20TopRightBottom = "CommonOffset20TopRightBottom";
            public const string Offset20LeftRightBottom = "CommonOffset20LeftRightBottom";
            public const string Offset30AllAround = "CommonOffset30AllAround";
            public const string Offset30LeftAndTop = "CommonOffset30LeftAndTop";
            /// <summary>
            /// MarginOffset30LeftAndTop and MarginOffset30AllAround are distinct from
            /// Offset30LeftAndTop and Offset30AllAround above: their text adds Margin, so the two
            /// sets never match each other.
            /// </summary>
            public const string MarginOffset30LeftAndTop = "CommonMarginOffset30LeftAndTop";
            public const string MarginOffset30AllAround = "CommonMarginOffset30AllAround";
        }

        /// <summary>
        /// A broad mix: report button, page, checkbox and selector names plus a run of generic
        /// StackPanel, spacing, label, combo-box and text-box sizing tokens. The generic ones, such
        /// as "VerticalSpacingLarge" and "ComboBoxWidth", carry no report prefix, so their text
        /// coincides with any other constant that uses the same string.
        /// </summary>
        public static class OperationReport
        {
            public const string ReportLoaderContainer = "ReportLoaderContainer";
            public const string ReportButtonContentStackPanel = "ReportButtonContentStackPanel";
            public const string ReportButtonImageDimensions = "ReportButtonImageDimensions";
            public const string ReportButtonImageDimensionsQuickReport = "ReportButtonImageDimensionsQuickReport";
            public const string ReportButtonImageStackPanel = "ReportButtonImageStackPanel";
            public const string ReportButtonLabel = "ReportButtonLabel";
            public const string SelectReportPageContent = "SelectReportPageContent";
            public const string CheckboxContainer = "CheckboxContainer";
            public const string CardHolderReportType = "CardHolderReportTypeSelectorContainer";
            public const string ComponentsForReportType = "ComponentsForReportType";
            public const string DoorAccessLevelSiteContentWidth = "DoorAccessLevelSiteContentWidth";
            public const string ItalicFontContainerCH5 = "ItalicFontContainerCH5";
            /// <summary>
            /// The only value in the file written entirely in lowercase. A case-sensitive
            /// comparison treats "selected" as different from SwitchAccount.Selected's "Selected",
            /// so the two cannot stand in for each other.
            /// </summary>
            public const string SelectedUserClass = "selected";
            public const string StackPanelMagrinsMedium = "StackPanelMarginsMedium";
            public const string ReportCardTypeHeaderMargin = "ReportCardTypeHeaderMargin";
            public const string StackPaneTopBottomlMagrinsMedium = "StackPanelTopBottomMarginsMedium";
            public const string StackPanelMagrinsSmallRight = "StackPanelMagrinsSmallRight";
            public const string StackPanelPaddingLarge = "StackPanelPaddingLarge";
            public const string StackPanelBackgroundColorWhite = "StackPanelBackgroundColorWhite";
            public const string StackPanelBackgroundColorLightestGrey = "StackPanelBackgroundColorLightestGrey";
            public const string StackPanelMediumMarginsAndLargeHorizontalSpacing = "StackPanelMediumMarginsAndLargeHorizontalSpacing";
            public const string StackPanelFixedWidthForReportsContent = "StackPanelFixedWidthForReportsContent";
            public const string StackPanelMarginsAndPaddingForExpandCollapse = "StackPanelMarginsAndPaddingForExpandCollapse";
            public const string CheckBoxMagrinsLargeLeft = "CheckBoxMagrinsLargeLeft";
            public const string VerticalSpacingLarge = "VerticalSpacingLarge";
            public const string VerticalSpacingSmall = "VerticalSpacingSmall";
            public const string VerticalSpacingSmaller = "VerticalSpacingSmaller";
            public const string LabelWidthForExpandCollapseControl = "LabelWidthForExpandCollapseControl";
            public const string LabelMarginsMedium = "LabelMarginsMedium";
            public const string ComboBoxWidth = "ComboBoxWidth";
            /// <summary>
            /// ComboBoxWidth and ComboBoxWidthStandard are two different tokens, as are
            /// TextBoxWidthStandard and SelectorButtonWidth; which one an element receives is up to
            /// the calling code.
            /// </summary>
            public const string ComboBoxWidthStandard = "ComboBoxWidthStandard";
            public const string TextBoxWidthStandard = "TextBoxWidthStandard";
            public const string ExpandCollapseReport = "ExpandCollapseReport";
            public const string SelectorButtonWidth = "SelectorButtonWidth";
            public const string Ch5LabelGreyText = "Ch5LabelGreyText";
            public const string ReportCardTypeScrollContent = "ReportCardTypeScrollContent";
            public const string CardHolderReportCustomizeFilters = "CardHolderReportCustomizeFilters";
            public const string CardHolderReportCustomizeContainer = "CardHolderReportCustomizeContainer";
            public const string CollapsableContentMaxWidth = "ReportCollapsableContentMaxWidth";
            public const string CollapsableContentTitleMargins = "ReportCollapsableContentTitleMargins";
        }

        /// <summary>
        /// Every value except Header starts with OperatorInfo; Header maps to
        /// "OperatorHeaderContainer". Short field names therefore expand, for example TextBox gives
        /// "OperatorInfoTextBox" and Welcomebox gives "OperatorInfoWelcomeBox".
        /// </summary>
        public static class Operator
        {
            public const string SectionLabel = "OperatorInfoSectionLabel";
            public const string ComboBox = "OperatorInfoComboBox";
            public const string Welcomebox = "OperatorInfoWelcomeBox";
            public const string InfoPanel = "OperatorInfoPanel";
            public const string Label = "OperatorInfoLabel";
            public const string ErrorLabel = "OperatorInfoErrorLabel";
            public const string TextBox = "OperatorInfoTextBox";
            public const string InfoStack = "OperatorInfoStack";
            public const string InfoStackSpacer = "OperatorInfoStackSpacer";
            public const string InfoStackGreatSpacer = "OperatorInfoStackGreatSpacer";
            public const string OptionStack = "OperatorInfoOptionStack";
            public const string ContentStack = "OperatorInfoContentStack";
            public const string Header = "OperatorHeaderContainer";
        }

        /// <summary>
        /// Several values use a dotted Operator. prefix, which differs from the undotted
        /// OperatorInfo prefix of the Operator group, so the two groups share no token.
        /// OperatorTopBar, CompanyLogo and IconButton are undotted.
        /// </summary>
        public static class OperatorBar
        {
            public const string OperatorTopBar = "OperatorTopBar";
            public const string CompanyLogo = "CompanyLogo";
            public const string OperatorPicture = "Operator.OperatorPicture";
            public const string OperatorInfoAndLogout = "Operator.OperatorInfoAndLogout";
            public const string EnrollmentIndicatorContainer = "Operator.EnrollmentIndicatorContainer";
            public const string OperatorBarContent = "Operator.OperatorBarContent";
            public const string OperatorPicturePlaceholder = "Operator.OperatorPicturePlaceholder";
            public const string LoginInfo = "Operator.LoginInfo";
            public const string OperatorName = "Operator.OperatorName";
            public const string IconButton = "IconButton";
            public const string MoreOptionsButton = "Operator.MoreOptionsButton";
        }

        /// <summary>
        /// Values begin with Options, except SettingsContent and
        /// EmailNotificationScheduleAndSaveContent, which maps to the shorter
        /// "ScheduleAndSaveContent". GreyText, DarkgreyText, NoMargins and TableFlowContainer gain
        /// the Options prefix in their value.
        /// </summary>
        public static class OptionsTheme
        {
            public const string OptionsMainContainer = "OptionsMainContainer";
            public const string OptionsMainContainerSoftwareVersion = "OptionsMainContainerSoftwareVersion";
            public const string OptionsMainContainerTableFlow = "OptionsMainContainerTableFlow";
            public const string OptionsMainContentTableFlow = "OptionsMainContentTableFlow";
            public const string OptionsEmailTextBox = "OptionsEmailTextBox";
            public const string OptionsMainContent = "OptionsMainContent";
            public const string SettingsContent = "SettingsContent";
            public const string EmailNotificationScheduleAndSaveContent = "ScheduleAndSaveContent";
            public const string GreyText = "OptionsGreyText";
            public const string DarkgreyText = "OptionsDarkgreyText";
            public const string NoMargins = "OptionsNoMargins";
            public const string TableFlowContainer = "OptionsTableFlowContainer";
        }

        /// <summary>
        /// PaginationContainer's value is "PaginationButtons" and MaxPage keeps its bare name; only
        /// PageNumberContainer gains a Pagination prefix.
        /// </summary>
        public static class Pagination
        {
            public const string PaginationContainer = "PaginationButtons";
            public const string MaxPage = "MaxPage";
            public const string PageNumberContainer = "PaginationPageNumberContainer";
        }

        public static class PhotoControl
        {
            public const string MainPanel = "PhotoControlMainPanel";
            public const string PicturePanel = "PhotoControlPicturePanel";
            public const string PlaceHolderPicture = "PhotoControlPlaceHolderPicture";
            public const string PairBox = "OperatorInfoPairBox";
            public const string ButtonPanel = "PhotoControlPicturePanel";
        }

        /// <summary>
        /// Every value is PlayBack followed by the field name. In an expression inside this class
        /// the simple name Controller means the constant here, so the Controller group has to be
        /// written ThemeClasses.Controller in that position.
        /// </summary>
        public static class PlayBack
        {
            public const string Header = "PlayBackHeader";
            public const string Layout = "PlayBackLayout";
            public const string Controller = "PlayBackController";
            public const string TimeLine = "PlayBackTimeLine";
            public const string MediaPanel = "PlayBackMediaPanel";
            public const string MediaButtonPanel = "PlayBackMediaButtonPanel";
            public const string ExportVideo = "PlayBackExportVideo";
        }

        public static class QuickFilter
        {
            public const string QuickFilterButton = "QuickFilterButton";
        }
        /// <summary>
        /// Every value here starts with QuickReport, and most equal their field names. The entries
        /// cover the report wizard's top, interval, event, customize, filter, output, format,
        /// processing and complete sections, each with its own container and control tokens.
        /// </summary>
        public static class QuickReport
        {
            public const string QuickReportWizardContainer = "QuickReportWizardContainer";
            public const string QuickReportIntervalSection = "QuickReportIntervalSection";
            public const string QuickReportEventSection = "QuickReportEventSection";
            public const string QuickReportTopSection = "QuickReportTopSection";
            public const string QuickReportDateTimeButton = "QuickReportDateTimeButton";
            public const string QuickReportEventTypeButton = "QuickReportEventTypeButton";
            public const string QuickReportDateTimeBox = "QuickReportDateTimeBox";
            public const string QuickReportDateTimeSpacing = "QuickReportDateTimeSpacing";
            public const string QuickReportOutputPairBoxSpacing = "QuickReportOutputPairBoxSpacing";
            public const string QuickReportOutputDestinationButton = "QuickReportOutputDestinationButton";
            public const string QuickReportFormatPairBoxSpacing = "QuickReportFormatPairBoxSpacing";
            public const string QuickReportEmailMessage = "QuickReportEmailMessage";
            public const string QuickReportEmailTextBox = "QuickReportEmailTextBox";
            public const string QuickReportOutputMessage = "QuickReportOutputMessage";
            public const string QuickReportActiveButton = "QuickReportActiveButton";
            public const string QuickReportFormatPanel = "QuickReportFormatButton";
            public const string QuickReportFormatSelected = "QuickReportFormatSelected";
            public const string QuickReportCustomizeSection = "QuickReportCustomizeSection";
            public const string QuickReportCustomizeBottomSection = "QuickReportCustomizeBottomSection";
            public const string QuickReportSelectColumnLabel = "QuickReportSelectColumnLabel";
            public const string QuickReportTableColumn = "QuickReportTableColumn";
            public const string QuickReportInsertButton = "QuickReportInsertButton";
            public const string QuickReportFormatButton = "QuickReportFormatButton";
            public const string QuickReportDateTimeError = "QuickReportDateTimeError";
            public const string QuickReportCompleteButton = "QuickReportCompleteButton";
            public const string QuickReportCompleteButtonImage = "QuickReportCompleteButtonImage";
            public const string QuickReportEmailLabelColor = "QuickReportEmailLabelColor";
            public const string QuickReportCompleteEmailHeader = "QuickReportCompleteEmailHeader";
            public const string QuickReportCompletedMainContainer = "QuickReportCompletedMainContainer";
            public const string QuickReportCompletedButtonGroup = "QuickReportCompletedButtonGroup";
            public const string QuickReportEmailCompletedContainer = "QuickReportEmailCompletedContainer";
            public const string QuickReportEmailCompletedPanel = "QuickReportEmailCompletedPanel";
            public const string QuickReportCompleteStepContainer = "QuickReportCompleteStepContainer";
            public const string QuickReportCompleteEmailContainer = "QuickReportCompleteEmailContainer";
            public const string QuickReportCompleteTableContainer = "QuickReportCompleteTableContainer";
            public const string QuickReportCustomizeContainer = "QuickReportCustomizeContainer";
            public const string QuickReportCustomizeFilterLeftContainer = "QuickReportCustomizeFilterLeftContainer";
            public const string QuickReportCustomizeFilterMainContainer = "QuickReportCustomizeFilterMainContainer";
            public const string QuickReportCustomizeDoorContainer = "QuickReportCustomizeDoorContainer";
            public const string QuickReportCustomizeDefineFilterContainer = "QuickReportCustomizeDefineFilterContainer";
            public const string QuickReportFilterMainContainer = "QuickReportFilterMainContainer";
            public const string QuickReportFilterComponentContainer = "QuickReportFilterComponentContainer";
            public const string QuickReportFilterButtonContainer = "QuickReportFilterButtonContainer";
            public const string QuickReportFilterColumnContainer = "QuickReportFilterColumnContainer";
            public const string QuickReportOutputSectionContainer = "QuickReportOutputSectionContainer";
            public const string QuickReportOutputInnerContainer = "QuickReportOutputInnerContainer";
            public const string QuickReportFormatContainer = "QuickReportFormatContainer";
            public const string QuickReportProcessingInnerContainer = "QuickReportProcessingInnerContainer";
            public const string QuickReportProcessingMainContainer = "QuickReportProcessingMainContainer";
            public const string QuickReportSelectAllSection = "QuickReportSelectAllSection";
            /// <summary>
            /// Spacing and margin presets close the group; their digits and the word Zero are part
            /// of the token text only. QuickReportVerticalSpacing15 is a different string from
            /// ActionSchedulerVerticalSpacing15 and from ConfigurationSchedule's spacing entries.
            /// </summary>
            public const string QuickReportVerticalSpacing10 = "QuickReportVerticalSpacing10";
            public const string QuickReportVerticalSpacing15 = "QuickReportVerticalSpacing15";
            public const string QuickReportHorizontalSpacing15 = "QuickReportHorizontalSpacing15";
            public const string QuickReportVerticalSpacing32 = "QuickReportVerticalSpacing32";
            public const string QuickReportMarginZero = "QuickReportMarginZero";
            public const string QuickReportMargin15 = "QuickReportMargin15";
        }

        /// <summary>
        /// All values start with Relay and equal their field names.
        /// </summary>
        public static class Relay
        {
            public const string RelayEditContainer = "RelayEditContainer";
            public const string RelayEditPadding = "RelayEditPadding";
            public const string RelayCommentSection = "RelayCommentSection";
            public const string RelayAssociationSection = "RelayAssociationSection";
            public const string RelayActivationSection = "RelayActivationSection";
        }
        public static class Salto
        {
            public const string SaltoConfigControl = "SaltoConfigControl ";
            public const string SaltoComboboxConfigControlStackSize = "SaltoComboboxConfigControlStackSize ";
            public const string SaltoConfigPairBox = "SaltoConfigPairBox";
        }

        /// <summary>
        /// Header sections run from First to Sixth, plain cell sections from First to Fifth and
        /// main-table cell sections from First to Third; each ordinal is its own token. Symbol
        /// buttons come in a base, a Color and a NoColor form.
        /// </summary>
        public static class Schedule
        {
            public const string ScheduleEditTableSelectedRow = "ScheduleEditTableSelectedRow";
            public const string ScheduleSymbolButtonColor = "ScheduleSymbolButtonColor";
            public const string ScheduleSymbolButtonNoColor = "ScheduleSymbolButtonNoColor";
            public const string ScheduleSymbolButton = "ScheduleSymbolButton";
            public const string ScheduleTablePairBox = "ScheduleTablePairBox";
            public const string ScheduleTableFirstCellSection = "ScheduleTableFirstCellSection";
            public const string ScheduleTableSecondCellSection = "ScheduleTableSecondCellSection";
            public const string ScheduleTableThirdCellSection = "ScheduleTableThirdCellSection";
            public const string ScheduleTableFourthCellSection = "ScheduleTableFourthCellSection";
            public const string ScheduleTableFifthCellSection = "ScheduleTableFifthCellSection";
            public const string ScheduleTableFirstHeaderSection = "ScheduleTableFirstHeaderSection";
            public const string ScheduleTableSecondHeaderSection = "ScheduleTableSecondHeaderSection";
            public const string ScheduleTableThirdHeaderSection = "ScheduleTableThirdHeaderSection";
            public const string ScheduleTableFourthHeaderSection = "ScheduleTableFourthHeaderSection";
            public const string ScheduleTableFifthHeaderSection = "ScheduleTableFifthHeaderSection";
            public const string ScheduleTableSixthHeaderSection = "ScheduleTableSixthHeaderSection";
            public const string ScheduleMainTableFirstCellSection = "ScheduleMainTableFirstCellSection";
            public const string ScheduleMainTableSecondCellSection = "ScheduleMainTableSecondCellSection";
            public const string ScheduleMainTableThirdCellSection = "ScheduleMainTableThirdCellSection";
            public const string ScheduleTableBody = "ScheduleTableBody";
            public const string ScheduleTableBodyContent = "ScheduleTableBodyContent";
            public const string ScheduleTableHeaderContent = "ScheduleTableHeaderContent";
        }

        /// <summary>
        /// Values start with ScheduleWindow except ScheduleTableCells, ScheduleHeaderSection and
        /// ScheduleAccessLevelDoorViewListBoxItem. The window table has First to Third cell
        /// sections, like the Schedule group's main table but under different text, so the two sets
        /// never match each other.
        /// </summary>
        public static class ScheduleWindow
        {
            public const string ScheduleWindowMainContainer = "ScheduleWindowMainContainer";
            public const string ScheduleWindowContentContainer = "ScheduleWindowContentContainer";
            public const string ScheduleWindowFilterDockContainer = "ScheduleWindowFilterDockContainer";
            public const string ScheduleWindowFilterContainer = "ScheduleWindowFilterContainer";
            public const string ScheduleWindowAutoCompleteBoxContainer = "ScheduleWindowAutoCompleteBoxContainer";
            public const string ScheduleTableCells = "ScheduleTableCells";
            public const string ScheduleHeaderSection = "ScheduleHeaderSection";
            public const string ScheduleWindowTableHeader = "ScheduleWindowTableHeader";
            public const string ScheduleWindowTableBody = "ScheduleWindowTableBody";
            public const string ScheduleWindowTableBodyScrollSection = "ScheduleWindowTableBodyScrollSection";
            public const string ScheduleWindowButtonContainer = "ScheduleWindowButtonContainer";
            public const string ScheduleWindowFilterList = "ScheduleWindowFilterList";
            public const string ScheduleWindowTableFirstCellSection = "ScheduleWindowTableFirstCellSection";
            public const string ScheduleWindowTableSecondCellSection = "ScheduleWindowTableSecondCellSection";
            public const string ScheduleWindowTableThirdCellSection = "ScheduleWindowTableThirdCellSection";
            public const string ScheduleWindowListBoxBackgroundColor = "ScheduleWindowListBoxBackgroundColor";
            public const string ScheduleWindowCenterContainer = "ScheduleWindowCenterContainer";
            public const string ScheduleAccessLevelDoorViewListBoxItem = "ScheduleAccessLevelDoorViewListBoxItem";
            public const string ScheduleWindowFooter = "ScheduleWindowFooter";

        }

        /// <summary>
        /// Values equal their field names. SideBar is also the name of a constant in Video, so in
        /// an expression inside Video the simple name SideBar means that string, not this group.
        /// </summary>
        public static class SideBar
        {
            public const string AutoCompleteSideBar = "AutoCompleteSideBar";
            public const string ListBoxSideBar = "ListBoxSideBar";
            public const string SideTopBar = "SideTopBar";
        }

        /// <summary>
        /// Many values here are generic bare words such as "OkCancel", "Comment", "NoResultLabel"
        /// and "InformationControl", and some match constants in other groups exactly.
        /// HardwareSetupTopFormPanel is declared in this group, and its text carries no Site
        /// prefix.
        /// </summary>
        public static class Site
        {
            public const string OkCancel = "OkCancel";
            public const string SectionContainer = "SectionContainer";
            public const string SectionNameContainerRule = "SectionNameContainerRule";
            public const string SiteNameTitleLabel = "SiteNameTitleLabel";
            public const string ConfigurationTopFormPanel = "ConfigurationTopFormPanel";
            public const string HardwareSetupTopFormPanel = "HardwareSetupTopFormPanel";
            public const string TopButtonPanel = "TopButtonPanel";
            public const string CenterFormPanel = "CenterFormPanel";
            public const string BottomFormPanel = "BottomFormPanel";
            public const string Comment = "Comment";
            public const string InformationControl = "InformationControl";
            public const string SiteInfoHeaderPanel = "SiteInfoHeaderPanel";
            public const string SiteSearchFormViewPanel = "SiteSearchFormViewPanel";
            public const string NoResultLabel = "NoResultLabel";
            public const string EmptyTemplatePanel = "EmptyTemplatePanel";
            public const string EmptyTemplateLabel = "EmptyTemplateLabel";
        }

        /// <summary>
        /// Every value here is a bare word: SwitchAccountContainer is "SwitchAccount", and Header,
        /// Selected, RootAccount, MasterAccount and ResultContainer carry no group prefix.
        /// NoResultLabel has the same text as in Site and HardwareSetup.
        /// </summary>
        public static class SwitchAccount
        {
            public const string SwitchAccountContainer = "SwitchAccount";
            public const string HeaderFirstLine = "HeaderFirstLine";
            public const string Header = "Header";
            public const string RootAccount = "RootAccount";
            public const string Selected = "Selected";
            public const string MasterAccount = "MasterAccount";
            public const string ResultContainer = "ResultContainer";
            public const string NoResultLabel = "NoResultLabel";
        }

        /// <summary>
        /// A nested class named System: within ThemeClasses the simple name System resolves to this
        /// class before the System namespace, so code placed anywhere inside ThemeClasses has to
        /// write global::System to reach the framework namespace. Outside ThemeClasses, System
        /// keeps its usual meaning. Values mostly start with System; PrimaryBackground and
        /// AllSystemListContainer do not.
        /// </summary>
        public static class System
        {
            public const string MainContainer = "SystemMainContainer";
            public const string TopContainer = "SystemTopContainer";
            public const string LogoAndTextContainer = "SystemLogoAndTextContainer";
            public const string CenterContainer = "SystemCenterContainer";
            public const string PrimaryBackground = "PrimaryBackground";
            public const string InvertColor = "SystemInvertColor";
            public const string ListContainer = "SystemListContainer";
            public const string AllListContainer = "AllSystemListContainer";
            public const string Card = "SystemCard";
            public const string SmallCard = "SystemSmallCard";
            public const string CardTopPanel = "SystemCardTopPanel";
            public const string CardTopLeftPanel = "SystemCardTopLeftPanel";
            public const string FullWidthPanel = "SystemFullWidthPanel";
            public const string ConnectionFailedLabel = "SystemConnectionFailedLabel";
            public const string ActionButton = "SystemActionButton";
            public const string Form = "SystemForm";
        }

        /// <summary>
        /// All four values start with Tabular and equal their field names.
        /// </summary>
        public static class TabularControl
        {
            public const string TabularControlContainer = "TabularControlContainer";
            public const string TabularMenuContainer = "TabularMenuContainer";
            public const string TabularHeaderContainer = "TabularHeaderContainer";
            public const string TabularFormContentContainer = "TabularFormContentContainer";
        }

        /// <summary>
        /// Three prefixes are in use: Tenant for the first two entries, TenantDetail for the width,
        /// offset, action-bar and section tokens, and TenantListDetail for the last six. Short
        /// field names expand in the value, for example PinWidth gives "TenantDetailPinWidth" and
        /// Top15Offset gives "TenantDetailTop15Offset".
        /// </summary>
        public static class TenantList
        {
            public const string QuickWindowLabel = "TenantQuickWindowLabel";
            public const string TenantTableIconButton = "TenantTableIconButton";
            public const string PinWidth = "TenantDetailPinWidth";
            public const string PhoneNumberWidth = "TenantDetailPhoneNumberWidth";
            public const string DateWidth = "TenantDetailDateWitdh";
            public const string EnumListWidth = "TenantDetailEnumListWidth";
            public const string ColumnWidth = "TenantDetailColumnWidth";
            public const string ActionBar = "TenantDetailActionBar";
            public const string MainContainer = "TenantDetailMainContainer";
            public const string SectionLabel = "TenantDetailSectionLabel";
            public const string LeftOffset = "TenantDetailLeftOffset";
            public const string SecondRowContainer = "TenantDetailSecondRowContainer";
            public const string Top05Offset = "TenantDetailTop05Offset";
            public const string Top15Offset = "TenantDetailTop15Offset";
            public const string Top40Offset = "TenantDetailTop40Offset";
            public const string Top50Offset = "TenantDetailTop50Offset";
            public const string TenantListDetail = "TenantListDetail";
            public const string TenantListDetailSection = "TenantListDetailSection";
            public const string TenantListDetailPairBox = "TenantListDetailPairBox";
            public const string TenantListDetailNumericUpDown = "TenantListDetailNumericUpDown";
            public const string TenantListDetailComboBox = "TenantListDetailComboBox";
            public const string TenantListDetailDock = "TenantListDetailDock";
        }
        /// <summary>
        /// Both values start with Common rather than TopBar, the same prefix as the Offsets group.
        /// ActionBar here is "CommonActionBar", distinct from Holiday.ActionBar and
        /// TenantList.ActionBar.
        /// </summary>
        public static class TopBar
        {
            public const string ActionBar = "CommonActionBar";
            public const string TopGreyBar = "CommonTopBar";
        }

        /// <summary>
        /// Values start with Video or with the dotted Video. form used by the timeline entries. In
        /// an expression inside this class the simple names Camera and SideBar mean the constants
        /// here, so the Camera and SideBar groups need the ThemeClasses. qualifier in that
        /// position.
        /// </summary>
        public static class Video
        {
            public const string Header = "VideoHeader";
            public const string SideBar = "VideoSideBar";
            public const string Content = "VideoContent";
            public const string Replay = "VideoReplay";
            public const string AddView = "VideoAddView";
            public const string Camera = "VideoCamera";
            public const string CameraCommandButtonsContainer = "VideoCameraCommandButtonsContainer";
            public const string PresetWindowBottomPanel = "VideoPresetWindowBottomPanel";
            public const string PresetWindowListBox = "VideoPresetWindowListBox";
            public const string PresetWindowEditCommands = "VideoPresetWindowEditCommands";
            public const string PresetWindowEditCommandsContainer = "VideoPresetWindowEditCommandsContainer";
            public const string PresetWindowListBoxItemContent = "VideoPresetWindowListBoxItemContent";
            public const string BorderWall = "VideoBorderWall";
            public const string TimelineContainer = "Video.TimelineContainer";
            public const string TimelineSliders = "Video.TimelineSliders";
            public const string TimelineContainerHeader = "Video.TimelineHeaderContainer";
            public const string TimelineThumbHeader = "Video.TimelineThumbHeader";
            public const string TimelineThumbStick = "Video.TimelineThumbStick";
            public const string TimelineCameraNames = "Video.TimelineCameraNames";
            public const string LastTimelineCameraNames = "Video.LastTimelineCameraNames";
            public const string TimelineZoomCommands = "Video.TimelineZoomCommands";
        }

        /// <summary>
        /// Values spell WatchList with a capital L, including WatchlistContainer, whose value is
        /// "WatchListContainer"; EventCountPill is the only bare entry. Header and HeaderFirstLine
        /// expand to "WatchListHeader" and "WatchListHeaderFirstLine", distinct from
        /// SwitchAccount's bare "Header" and "HeaderFirstLine".
        /// </summary>
        public static class Watchlist
        {
            public const string EventCountPill = "EventCountPill";
            public const string WatchListHeaderPanel = "WatchListHeaderPanel";
            public const string WatchListCenterPanel = "WatchListCenterPanel";
            public const string WatchListNoItemLabel = "WatchListNoItemLabel";
            public const string WatchListEventItem = "WatchListEventItem";
            public const string WatchListEventItemDeviceNameLabel = "WatchListEventItemDeviceNameLabel";
            public const string WatchListEventItemInformationPanel = "WatchListEventItemInformationPanel";
            public const string WatchListEventColorPanel = "WatchListEventColorPanel";
            public const string WatchListEventTimePanel = "WatchListEventTimePanel";
            public const string WatchListEventDateLabel = "WatchListEventDateLabel";
            public const string WatchListEventTimeLabel = "WatchListEventTimeLabel";
            public const string WatchListEventDescLabel = "WatchListEventDescLabel";
            public const string WatchListMainPanel = "WatchListMainPanel";
            public const string WatchListEmptyTemplatePanel = "WatchListEmptyTemplatePanel";
            public const string WatchListEventListPanel = "WatchListEventListPanel";
            public const string WatchListScrollContent = "WatchListScrollContent";
            public const string WatchListCollapsePanel = "WatchListCollapsePanel";
            public const string WatchListSystemPanel = "WatchListSystemPanel";
            public const string WatchListExpandCollapseContainer = "WatchListExpandCollapseContainer";
            public const string WatchListMenuItemMainPanel = "WatchListMenuItemMainPanel";
            public const string WatchListMenuItemIcon = "WatchListMenuItemIcon";
            public const string WatchListMenuItemIconContainer = "WatchListMenuItemIconContainer";
            public const string Header = "WatchListHeader";
            public const string HeaderFirstLine = "WatchListHeaderFirstLine";
            public const string WatchlistContainer = "WatchListContainer";
        }

        /// <summary>
        /// Values equal their field names and are mostly bare words; StepPanel is "StepPanel",
        /// separate from Notification.StepPanel's "NotificationStepPanel". StepButtonInActive,
        /// WizardEnabled and WizardEnabledPreviousStep are independent tokens, so a step's state is
        /// shown only by which of them the calling code applies.
        /// </summary>
        public static class Wizard
        {
            public const string StepPanel = "StepPanel";
            public const string WizardContainer = "WizardContainer";
            public const string WizardFooter = "WizardFooter";
            public const string StepButtonInActive = "StepButtonInActive";
            public const string ProgressCompleteContainer = "ProgressCompleteContainer";
            public const string WizardButton = "WizardButton";
            public const string WizardEnabled = "WizardEnabled";
            public const string WizardEnabledPreviousStep = "WizardEnabledPreviousStep";
        }
    }
}
