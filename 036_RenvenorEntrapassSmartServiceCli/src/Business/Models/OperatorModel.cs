/*
 * Holds the session and the full rights and settings profile of one logged-in operator as a single
 * flat object. It covers identity and versions, account and language details, permissions typed by
 * the rights enums, field-visibility values, per-index card, account, site and connection labels,
 * and a few feature switches. Every property stores through ModelBase's GetProperty and
 * SetProperty. AccountId is the only computed property; it parses the AccountID text on each read.
 * The class has no methods, so any check of a right or setting is done by the code that reads it.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// The operator logged in to a SmartService; its session key goes with every command. The
    /// other members are the operator's rights and settings, filled by name from the OperatorDto.
    /// </summary>
    public class OperatorModel : ModelBase
    {
        /// <summary>
        /// An opaque string to this class. Nothing here creates, checks or clears it, so whatever
        /// key was last assigned is the one read back until something assigns another.
        /// </summary>
        public string SessionKey
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// A plain int, while OperatorID further down is int?. They are two separate stored values;
        /// this class never copies one into the other or checks that they agree.
        /// </summary>
        public int Id { get => GetProperty<int>(); set => SetProperty(value); }

        /// <summary>
        /// Nullable account number kept apart from AccountID and AccountId; null here is distinct
        /// from account 0.
        /// </summary>
        public int? PreviousAccount { get => GetProperty<int?>(); set => SetProperty(value); }

        public string ConnectionName { get => GetProperty<string>(); set => SetProperty(value); }

        public bool? Hattrix { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// A character limit held as int?. No name property in this class is checked against it, so
        /// enforcing the limit falls to the code that edits names.
        /// </summary>
        public int? MaxNameChar { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// The three version values are text. Compared as strings, "10.0" sorts before "9.0"
        /// because '1' precedes '9', so ordering versions needs them parsed first, for example into
        /// System.Version.
        /// </summary>
        public string ServerVersion { get => GetProperty<string>(); set => SetProperty(value); }

        public string SmartlinkVersion { get => GetProperty<string>(); set => SetProperty(value); }

        public string SmartServiceVersion { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Typed as IEnumerable, so if a lazy sequence is assigned, each enumeration runs it again
        /// and can see different results. Materializing it to a list before assigning avoids that.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Operators.LightAccountModel> TechnicianLoginAccounts { get => GetProperty<System.Collections.Generic.IEnumerable<Operators.LightAccountModel>>(); set => SetProperty(value); }

        /// <summary>
        /// SystemID is free text while SystemName is a non-nullable enum, so SystemName always
        /// yields some SystemNames value and comparing it with null is always false.
        /// </summary>
        public string SystemID { get => GetProperty<string>(); set => SetProperty(value); }

        public SystemNames SystemName { get => GetProperty<SystemNames>(); set => SetProperty(value); }

        /// <summary>
        /// Held as text, not DateTime, like LastLogin; parsing and any time-zone handling happen
        /// outside this class.
        /// </summary>
        public string UTCDateTime { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// One of four login message strings, along with AccountLoginMessage, OperatorLoginMessage
        /// and SystemLoginMessage. This class neither merges them nor decides which one is shown.
        /// </summary>
        public string MasterAccountLoginMessage { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// The stored account text. The AccountId getter below re-parses it on every read with
        /// NumberStyles.Integer and the invariant culture. " -12 " gives -12, because surrounding
        /// spaces and a leading sign are allowed. "1,000", "4.5", "12a" and "3000000000" (past
        /// int's range) all give 0, the same result as null or empty text. AccountId has no setter,
        /// so assigning here is the only way to change it.
        /// </summary>
        public string AccountID { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// AccountID as a number (0 when none).
        /// </summary>
        public int AccountId => int.TryParse(AccountID, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var id) ? id : 0;

        /// <summary>
        /// Text only, kept apart from AccountID; nothing here checks that the name and the number
        /// describe the same account.
        /// </summary>
        public string AccountName { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountLoginMessage { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Nullable, so null stays distinct from default(BillingTypes); reading .Value on it throws
        /// when it is null.
        /// </summary>
        public BillingTypes? BillingType { get => GetProperty<BillingTypes?>(); set => SetProperty(value); }

        /// <summary>
        /// Text with no numeric twin, unlike AccountID with its parsed AccountId, so code that
        /// needs the number has to parse it itself.
        /// </summary>
        public string MasterAccountID { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Nullable operator number, stored apart from the non-nullable Id near the top; the class
        /// never reconciles the two.
        /// </summary>
        public int? OperatorID { get => GetProperty<int?>(); set => SetProperty(value); }

        public string LastLogin { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// UserName, OperatorName and FullName are three separate strings. None is built from
        /// another here, so updating one leaves the others unchanged.
        /// </summary>
        public string UserName { get => GetProperty<string>(); set => SetProperty(value); }

        public string OperatorName { get => GetProperty<string>(); set => SetProperty(value); }

        public string FullName { get => GetProperty<string>(); set => SetProperty(value); }

        public string OperatorEmail { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Nullable, so null stays distinct from FirstLanguage, which is 0 and therefore
        /// default(OperatorLanguageType). Primary is 1 and SystemDefault is 2, and casting any
        /// other integer still yields a value of this type.
        /// </summary>
        public OperatorLanguageType? OperatorLanguage { get => GetProperty<OperatorLanguageType?>(); set => SetProperty(value); }

        /// <summary>
        /// Two label strings for the two languages. They hold no OperatorLanguageType value, and
        /// nothing in this class matches a label to the enum.
        /// </summary>
        public string FirstLanguageLabel { get => GetProperty<string>(); set => SetProperty(value); }

        public string SecondLanguageLabel { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// A language code kept as free text; it is not derived from OperatorLanguage or the
        /// labels, and the class checks no format.
        /// </summary>
        public string LanguageCode { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Level id and level name are stored separately, so changing one leaves the other as it
        /// was.
        /// </summary>
        public int? SecurityLevelID { get => GetProperty<int?>(); set => SetProperty(value); }

        public string SecurityLevelName { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// FilterID and FilterName are independent values; FilterName is declared much further
        /// down, near the connection fields.
        /// </summary>
        public int? FilterID { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// A string, although its name reads as a yes/no setting; no bool conversion happens in
        /// this class.
        /// </summary>
        public string ResetPassword { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Mandatory and default card type, and mandatory and default card filter, are four
        /// separate int? values. This class doesn't check that a default agrees with its mandatory
        /// counterpart.
        /// </summary>
        public int? MandatoryCardType { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? DefaultCardType { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? MandatoryCardFilter { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? DefaultCardFilter { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// Both values are strings, including the one whose name reads as a permission, so it can't
        /// be compared with AccessSimpleRights values without conversion.
        /// </summary>
        public string AllowChangeMessageView { get => GetProperty<string>(); set => SetProperty(value); }

        public string DefaultMessageFilter { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// A delay held as text with no unit fixed here; it has to be parsed before it can be used
        /// as a number.
        /// </summary>
        public string TimeoutDelay { get => GetProperty<string>(); set => SetProperty(value); }

        public string OperatorLoginMessage { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// AccessSimpleRights values are nullable throughout the class, so each can read as null or
        /// as any enum value. A comparison such as ActivateBadge == someRight is false when it is
        /// null, so null behaves like a right that doesn't match.
        /// </summary>
        public AccessSimpleRights? ActivateBadge { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// A nullable bool beside the RequestBadge right. The two are stored separately, and
        /// nothing here makes one follow the other.
        /// </summary>
        public bool? BadgeCanBeRequested { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// A plain int? with no range or meaning fixed in this class; null is distinct from 0.
        /// </summary>
        public int? DefaultBadging { get => GetProperty<int?>(); set => SetProperty(value); }

        public AccessSimpleRights? RequestBadge { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// A count held as int?, named alongside EnrollmentRight; the two are stored independently.
        /// </summary>
        public int? EnrollmentCount { get => GetProperty<int?>(); set => SetProperty(value); }

        public AccessSimpleRights? EnrollmentRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// AccessExtendedRights values are never nullable here, unlike the simple ones. Each always
        /// reads as some enum value, and comparing one with null is always false, so code that
        /// handles both kinds can't expect the same null behaviour from them.
        /// </summary>
        public AccessExtendedRights AccessLevelRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights ActionSchedulerRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights CardRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        /// <summary>
        /// Label-change rights for account, card, master account and site. ChangeConnectionLabel
        /// follows the same pattern but is declared near the end with the connection fields.
        /// </summary>
        public AccessSimpleRights? ChangeAccountLabel { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ChangeCardLabel { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ChangeMasterAccountLabel { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ChangeSiteLabel { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessExtendedRights DeviceControllerRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        /// <summary>
        /// A simple right like its neighbours, nullable and independent of the
        /// DeviceControllerRight extended right above it.
        /// </summary>
        public AccessSimpleRights? ReloadFirmwareRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// The only property typed CsvImportRights; it is nullable, like the simple rights.
        /// </summary>
        public CsvImportRights? CSVImportRight { get => GetProperty<CsvImportRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? CustomizationRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? DoorExceptionRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? DoorOperationRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// Door access is split between this non-nullable extended right and the nullable
        /// DoorOperationRight, DoorExceptionRight and DoorRightUnlockSchedule simple rights; each
        /// is read on its own.
        /// </summary>
        public AccessExtendedRights DeviceDoorRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessSimpleRights? DoorRightUnlockSchedule { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ElevatorOperationRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessExtendedRights HolidayRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessSimpleRights? InputOperationRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessExtendedRights DeviceInputRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights DeviceOutputRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights DeviceRelayRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        /// <summary>
        /// A nullable simple right even though its name doesn't end in Right; the type, not the
        /// name, sets its null behaviour.
        /// </summary>
        public AccessSimpleRights? EmailNotification { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessExtendedRights GatewayRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights GraphicRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessSimpleRights? LastTransactionRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessExtendedRights OperatorRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights PanelComponentRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights PanelRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessSimpleRights? PrintBadgeRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? RelayOperationRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ReportRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// Extended right, non-nullable; the separate EnhanceSchedule and ExtendedSchedule flags
        /// further down are nullable bools and don't change its value.
        /// </summary>
        public AccessExtendedRights ScheduleRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessSimpleRights? SwitchAccountRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessExtendedRights TenantListRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessSimpleRights? URLRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationIntegratedPanelMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ViewDoorAccessList { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// Video access is spread over this extended right, WEBVideo (AccessVideoRights?) and the
        /// WEBLiveVideo, WebPlaybackVideo and WEBExportVideo simple rights. Nothing here combines
        /// them into a single answer.
        /// </summary>
        public AccessExtendedRights VideoViewRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        /// <summary>
        /// Capitals vary across WEBExportVideo, WebPlaybackVideo and WebTools. Because the class is
        /// filled by name, renaming one to even out its case can stop it from being filled.
        /// </summary>
        public AccessSimpleRights? WEBExportVideo { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? WEBGraphic { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? WEBLiveVideo { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? WebPlaybackVideo { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? WebTools { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// The only AccessVideoRights property here; nullable, like every right type in the class
        /// except AccessExtendedRights.
        /// </summary>
        public AccessVideoRights? WEBVideo { get => GetProperty<AccessVideoRights?>(); set => SetProperty(value); }

        /// <summary>
        /// From here to ToolMenu, each menu entry has its own nullable simple right.
        /// ConfigurationMenu and OperationMenu are stored separately from their sub-menus, and
        /// nothing here makes a sub-menu depend on its parent.
        /// </summary>
        public AccessSimpleRights? ConfigurationAccessLevelMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ConfigurationHolidayMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ConfigurationMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ConfigurationScheduleMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ConfigurationSiteMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ConfigurationTenantListMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ConfigurationUserMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? DockviewMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? HardwareSetupMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ConfigurationOperatorMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationDoorElevatorMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationDoorMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationEventMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationInputMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationRelayMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationMapMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationReportMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationUserMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationVideoMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OperationActionSchedulerMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ToolMenu { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// Hardware setup rights for door, input, relay and site; HardwareSetupConnection is
        /// declared later with the connection fields.
        /// </summary>
        public AccessSimpleRights? HardwareSetupDoor { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? HardwareSetupInput { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? HardwareSetupRelay { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? HardwareSetupSite { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// VisibilityRights values start here, one nullable value per field. The forty HideCardInfo
        /// values and HideEmail further down have the same type.
        /// </summary>
        public VisibilityRights? HideBadging { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardFilter { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardValidation { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardType { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideComment { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideMiscellaneous { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HidePicture { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HidePin { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        /// <summary>
        /// Separate from HidePin; each is stored and read on its own.
        /// </summary>
        public VisibilityRights? HidePinContent { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideSignature { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideSupervisor { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideThumbnail { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideUsage { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideViewAccess { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideViewLast { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        /// <summary>
        /// A length held as int?; nothing in this class checks a PIN against it.
        /// </summary>
        public int? PINLength { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// A width held as text, not as a number.
        /// </summary>
        public string SignaturePenWidth { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Nullable bools here have three states. A test written as == true treats null as false,
        /// while !x.Value throws when x is null.
        /// </summary>
        public bool? ExistCredential { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? EnableDoorException { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// EnhanceSchedule and ExtendedSchedule are two independent nullable bools; setting one
        /// doesn't affect the other or ScheduleRight.
        /// </summary>
        public bool? EnhanceSchedule { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? ExtendedSchedule { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// A maximum held as a string, so it has to be parsed before it can be compared with a
        /// count.
        /// </summary>
        public string MaxWEBMessages { get => GetProperty<string>(); set => SetProperty(value); }

        public string WebDefaultColor { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Another version held as text; like the version strings near the top, it compares
        /// character by character, not as a number.
        /// </summary>
        public string WEBLogoVersion { get => GetProperty<string>(); set => SetProperty(value); }

        public bool? EnableIntrusionUserLink { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? ExistElevator { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? ExistIntegratedPanel { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// Two nullable display switches, separate from the Exist flags above; nothing here derives
        /// one from another.
        /// </summary>
        public bool? ShowIntegrationPackage { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? ShowVideoPackage { get => GetProperty<bool?>(); set => SetProperty(value); }

        public string SystemLoginMessage { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// A text id, unlike the int? ids SecurityLevelID and FilterID.
        /// </summary>
        public string TemplateID { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Nullable like most enum-typed values here, so null is distinct from
        /// default(SiteAssignationProperties).
        /// </summary>
        public SiteAssignationProperties? SiteAssignationProperty { get => GetProperty<SiteAssignationProperties?>(); set => SetProperty(value); }

        /// <summary>
        /// Five card-number strings; MandatoryCardNumber1 to MandatoryCardNumber5 further down use
        /// the same five indexes.
        /// </summary>
        public string CardNumber1 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardNumber2 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardNumber3 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardNumber4 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardNumber5 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Forty label strings, one per card-info index. CardInfoType, MandatoryCardInfo and
        /// HideCardInfo below repeat the same forty indexes, and CardFieldMappingModel has
        /// CardInfo1 to CardInfo40, so changing the count means adding a property to every one of
        /// these sets.
        /// </summary>
        public string LabelCardInfo1 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo2 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo3 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo4 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo5 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo6 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo7 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo8 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo9 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo10 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo11 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo12 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo13 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo14 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo15 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo16 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo17 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo18 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo19 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo20 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo21 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo22 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo23 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo24 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo25 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo26 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo27 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo28 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo29 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Each index is its own property, with no indexer or array behind it, so code that covers
        /// all forty has to name each property.
        /// </summary>
        public string LabelCardInfo30 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo31 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo32 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo33 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo34 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo35 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo36 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo37 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo38 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo39 { get => GetProperty<string>(); set => SetProperty(value); }

        public string LabelCardInfo40 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// LoginCardInfoTypes declares no members, so every value here is an unnamed number:
        /// (LoginCardInfoTypes)3 prints as "3", Enum.IsDefined is false for any value, and only
        /// null or a cast integer can be stored.
        /// </summary>
        public LoginCardInfoTypes? CardInfoType1 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType2 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType3 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType4 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType5 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType6 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType7 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType8 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType9 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType10 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType11 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType12 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType13 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType14 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType15 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType16 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType17 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType18 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType19 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType20 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        /// <summary>
        /// default(LoginCardInfoTypes) is 0, and in these nullable fields 0 and null are different
        /// readings.
        /// </summary>
        public LoginCardInfoTypes? CardInfoType21 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType22 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType23 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType24 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType25 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType26 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType27 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType28 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType29 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType30 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType31 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType32 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType33 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType34 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType35 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType36 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType37 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType38 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType39 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        public LoginCardInfoTypes? CardInfoType40 { get => GetProperty<LoginCardInfoTypes?>(); set => SetProperty(value); }

        /// <summary>
        /// Mandatory settings for the forty card-info fields are kept as strings, not bools, so the
        /// reader has to interpret the text.
        /// </summary>
        public string MandatoryCardInfo1 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo2 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo3 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo4 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo5 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo6 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo7 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo8 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo9 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo10 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo11 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo12 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo13 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo14 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo15 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo16 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo17 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo18 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo19 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo20 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo21 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo22 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo23 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo24 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo25 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo26 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo27 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo28 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo29 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo30 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo31 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo32 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo33 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo34 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo35 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo36 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo37 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo38 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo39 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardInfo40 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Matched by index with CardNumber1 to CardNumber5, and also held as strings.
        /// </summary>
        public string MandatoryCardNumber1 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardNumber2 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardNumber3 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardNumber4 { get => GetProperty<string>(); set => SetProperty(value); }

        public string MandatoryCardNumber5 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Per-index visibility for the forty card-info fields, with the same VisibilityRights?
        /// type as the Hide values near PINLength.
        /// </summary>
        public VisibilityRights? HideCardInfo1 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo2 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo3 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo4 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo5 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo6 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo7 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo8 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo9 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo10 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo11 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo12 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo13 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo14 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo15 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo16 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo17 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo18 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo19 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        /// <summary>
        /// Each HideCardInfo entry is read alone; there is no shared default, so one left null
        /// stays null whatever its neighbours hold.
        /// </summary>
        public VisibilityRights? HideCardInfo20 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo21 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo22 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo23 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo24 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo25 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo26 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo27 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo28 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo29 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo30 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo31 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo32 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo33 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo34 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo35 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo36 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo37 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo38 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo39 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public VisibilityRights? HideCardInfo40 { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        /// <summary>
        /// Twenty account-info strings, half the forty card-info indexes. SiteInfo and
        /// ConnectionInfo also stop at 20, so their index ranges differ from the card-info ones.
        /// </summary>
        public string AccountInfo1 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo2 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo3 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo4 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo5 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo6 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo7 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo8 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo9 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo10 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo11 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo12 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo13 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo14 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo15 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo16 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo17 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo18 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo19 { get => GetProperty<string>(); set => SetProperty(value); }

        public string AccountInfo20 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Twenty site-info strings, independent of the AccountInfo and ConnectionInfo sets despite
        /// the matching count.
        /// </summary>
        public string SiteInfo1 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo2 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo3 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo4 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo5 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo6 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo7 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo8 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo9 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo10 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo11 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo12 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo13 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo14 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo15 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo16 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo17 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo18 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo19 { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteInfo20 { get => GetProperty<string>(); set => SetProperty(value); }

        public bool? AllowKTLite { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// Differs from BypassRexMessageScheduleActivated at the end of the class only in the
        /// capitals of REX and in being bool? rather than bool. They are two properties with two
        /// stored values, so setting one leaves the other unchanged.
        /// </summary>
        public bool? BypassREXMessageScheduleActivated { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// More extended rights, non-nullable like the earlier ones, declared after the per-index
        /// fields rather than with the other rights.
        /// </summary>
        public AccessExtendedRights DeviceAssociationRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights ReportTemplateRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessExtendedRights CommissioningRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        /// <summary>
        /// Simple rights again, nullable. OutputOperationRight is separate from the earlier
        /// DeviceOutputRight, which is an extended right.
        /// </summary>
        public AccessSimpleRights? ControllerOperationRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? OutputOperationRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? GoPassRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// A visibility value declared away from the other Hide values but with the same type.
        /// </summary>
        public VisibilityRights? HideEmail { get => GetProperty<VisibilityRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? HIDMobileAccessRight { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// Extended site right, distinct from the ChangeSiteLabel and HardwareSetupSite simple
        /// rights earlier in the class.
        /// </summary>
        public AccessExtendedRights SiteRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        /// <summary>
        /// DeviceConnectionRight, HardwareSetupConnection and ChangeConnectionLabel sit together
        /// here, apart from the other device, hardware-setup and label rights declared earlier.
        /// </summary>
        public AccessExtendedRights DeviceConnectionRight { get => GetProperty<AccessExtendedRights>(); set => SetProperty(value); }

        public AccessSimpleRights? HardwareSetupConnection { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        public AccessSimpleRights? ChangeConnectionLabel { get => GetProperty<AccessSimpleRights?>(); set => SetProperty(value); }

        /// <summary>
        /// The name that goes with FilterID near the top; the two are stored independently and
        /// never cross-checked.
        /// </summary>
        public string FilterName { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Twenty connection-info strings, independent of ConnectionName near the top of the class.
        /// </summary>
        public string ConnectionInfo1 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo2 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo3 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo4 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo5 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo6 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo7 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo8 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo9 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo10 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo11 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo12 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo13 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo14 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo15 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo16 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo17 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo18 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo19 { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionInfo20 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// A plain bool, unlike most flags here, so it always reads true or false and has no null
        /// state.
        /// </summary>
        public bool IsSaltoConfigured { get => GetProperty<bool>(); set => SetProperty(value); }

        /// <summary>
        /// Whether the operator may set the schedules that bypass a door's REX messages.
        /// </summary>
        public bool BypassRexMessageScheduleActivated { get => GetProperty<bool>(); set => SetProperty(value); }

        /// <summary>
        /// A selection held as text; nothing here checks it against the plain bool above.
        /// </summary>
        public string SaltoEncoderSelected { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
