/*
 * Maps an XML element named Operator, in no namespace, to a flat object so that XmlSerializer can
 * read an operator record into it and write one back out. Each property binds one child element by
 * name, and most are typed string, int?, BooleanXmlSerializable? or EnumSerializer<…>?, so an
 * element that is absent on read leaves its property null instead of giving it a default value.
 * Long runs of numbered properties (CardNumber 1 to 5, LabelCardInfo, CardInfoType,
 * MandatoryCardInfo and HideCardInfo 1 to 40, AccountInfo, ClusterInfo and SiteInfo 1 to 20) give
 * every slot its own element. XmlSerializer finds the ShouldSerialize methods at the end by name
 * and calls them only while writing, so that null members are left out of the output. Nested
 * content is mapped by CommandResultDto, OperatorSessionDto and TechnicianLoginAccountDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using Business.Models;
    using System.Collections.Generic;
    using System.Xml.Serialization;


    /// <summary>
    /// XmlRoot fixes the top element name to Operator in the empty namespace. A document whose root
    /// has another name, or carries a namespace, makes XmlSerializer.Deserialize throw
    /// InvalidOperationException instead of returning an instance. AnonymousType = true tells the
    /// serializer not to give this type a named XSD type of its own. XmlSerializer also needs a
    /// public parameterless constructor, which the class gets implicitly because it declares none.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Operator", Namespace = "", IsNullable = false)]
    public class OperatorDto : DataComponentDto
    {

        /// <summary>
        /// The element content is mapped by CommandResultDto, so its inner layout is whatever that
        /// type declares. There is no ShouldSerialize method for Picture or OperatorSpace. A null
        /// value is still left out of the output, because XmlElement defaults to IsNullable =
        /// false, and under that setting nothing is written for a null reference.
        /// </summary>
        [XmlElement(ElementName = "Picture")]
        public CommandResultDto Picture { get; set; }
        
        /// <summary>
        /// This property is independent of Picture even though both use the same type. Reading one
        /// never fills the other, and each stays null until its own element appears.
        /// </summary>
        [XmlElement(ElementName = "OperatorSpace")]
        public CommandResultDto OperatorSpace { get; set; }

        /// <summary>
        /// String elements bind as plain text with no conversion, so any content is accepted on
        /// read. An element that is present but empty gives an empty string, while an absent
        /// element leaves null. ShouldSerializeSessionKey below keys on exactly that difference.
        /// </summary>
        [XmlElement("SessionKey")]
        public string SessionKey { get; set; }


        /// <summary>
        /// This is raw text, the same as SessionKey, and nothing in this class links the two values
        /// or checks that they belong together.
        /// </summary>
        [XmlElement("ConnectionName")]
        public string ConnectionName { get; set; }


        /// <summary>
        /// The flag is typed BooleanXmlSerializable rather than bool, so that type decides which
        /// element text means true and which means false. Because the property can be null, an
        /// absent element stays distinct from an explicit false.
        /// </summary>
        [XmlElement("Hattrix")]
        public BooleanXmlSerializable? Hattrix { get; set; }


        /// <summary>
        /// Integer elements are parsed as xs:int. For example,
        /// &lt;MaxNameChar&gt;20&lt;/MaxNameChar&gt; reads as 20. Text such as 20.5, or an empty
        /// element, makes Deserialize throw InvalidOperationException for the whole document
        /// instead of leaving just this member null. An element carrying xsi:nil="true" reads as
        /// null.
        /// </summary>
        [XmlElement("MaxNameChar")]
        public int? MaxNameChar { get; set; }


        /// <summary>
        /// ServerVersion, SmartlinkVersion and SmartServiceVersion stay as raw strings. Nothing
        /// here splits, compares or validates them, so a caller that needs to check a version has
        /// to parse the text itself.
        /// </summary>
        [XmlElement("ServerVersion")]
        public string ServerVersion { get; set; }


        [XmlElement("SmartlinkVersion")]
        public string SmartlinkVersion { get; set; }


        [XmlElement("SmartServiceVersion")]
        public string SmartServiceVersion { get; set; }


        /// <summary>
        /// This identifier is held as a string even where it may look numeric, unlike OperatorID
        /// and SecurityLevelID, which are int?. Text such as 007 therefore survives a read followed
        /// by a write unchanged, with its leading zeros kept.
        /// </summary>
        [XmlElement("SystemID")]
        public string SystemID { get; set; }


        /// <summary>
        /// Enumerated values go through the EnumSerializer wrapper, and its type argument chooses
        /// the enum. The conversion between element text and enum member happens inside that
        /// wrapper, not in this class.
        /// </summary>
        [XmlElement("SystemName")]
        public EnumSerializer<SystemNames>? SystemName { get; set; }


        /// <summary>
        /// The date and time is kept as text, so no DateTime parsing, time zone shift or culture
        /// setting applies during a read or a write. The value written back is the same string that
        /// was read or assigned.
        /// </summary>
        [XmlElement("UTCDateTime")]
        public string UTCDateTime { get; set; }


        /// <summary>
        /// Login messages are plain strings, and line breaks or markup characters in them are
        /// escaped and unescaped by the XML writer and reader only. This class does not change
        /// them.
        /// </summary>
        [XmlElement("MasterAccountLoginMessage")]
        public string MasterAccountLoginMessage { get; set; }

        /// <summary>
        /// The account identifier is text, like MasterAccountID, and nothing here checks that it
        /// refers to the master account named beside it.
        /// </summary>
        [XmlElement("AccountID")]
        public string AccountID { get; set; }

        [XmlElement ("AccountName")]
        public string AccountName { get; set; }

        [XmlElement ("AccountLoginMessage")]
        public string AccountLoginMessage { get; set; }

        /// <summary>
        /// BillingType, SystemName, SiteAssignationProperty and OperatorLanguage each use their own
        /// enum. The many right members below instead share a few common value sets.
        /// </summary>
        [XmlElement ("BillingType")]
        public EnumSerializer<BillingTypes>? BillingType { get; set; }

        [XmlElement ("MasterAccountID")]
        public string MasterAccountID { get; set; }

        /// <summary>
        /// OperatorID is a separate element from the ID element that binds to Id further down. Both
        /// are int?, and each is read and written only under its own name, so setting one never
        /// changes the other.
        /// </summary>
        [XmlElement ("OperatorID")]
        public int? OperatorID { get; set; }

        /// <summary>
        /// The last-login value is text and is not converted into a date, so its format is whatever
        /// the source XML held.
        /// </summary>
        [XmlElement ("LastLogin")]
        public string LastLogin { get; set; }

        [XmlElement ("UserName")]
        public string UserName { get; set; }

        [XmlElement ("OperatorName")]
        public string OperatorName { get; set; }

        /// <summary>
        /// FullName, OperatorName and UserName are three independent elements, and nothing here
        /// derives one from another.
        /// </summary>
        [XmlElement ("FullName")]
        public string FullName { get; set; }

        [XmlElement ("OperatorEmail")]
        public string OperatorEmail { get; set; }

        /// <summary>
        /// Unlike the other enum members, this one is declared without ? and has no ShouldSerialize
        /// method. Whether it appears in the written XML therefore depends only on XmlSerializer's
        /// default handling of its type.
        /// </summary>
        [XmlElement ("OperatorLanguage")]
        public EnumSerializer<OperatorLanguageType> OperatorLanguage { get; set; }

        /// <summary>
        /// The two language labels and LanguageCode are raw strings. This class does not check them
        /// against OperatorLanguage.
        /// </summary>
        [XmlElement ("FirstLanguageLabel")]
        public string FirstLanguageLabel { get; set; }

        [XmlElement ("SecondLanguageLabel")]
        public string SecondLanguageLabel { get; set; }

        [XmlElement ("LanguageCode")]
        public string LanguageCode { get; set; }

        /// <summary>
        /// SecurityLevelID and SecurityLevelName arrive as two unrelated elements, and no check
        /// here ties the number to the name.
        /// </summary>
        [XmlElement ("SecurityLevelID")]
        public int? SecurityLevelID { get; set; }

        [XmlElement ("SecurityLevelName")]
        public string SecurityLevelName { get; set; }

        [XmlElement ("FilterID")]
        public int? FilterID { get; set; }

        /// <summary>
        /// The underscore is part of the element name. Element names are matched case-sensitively,
        /// so an element spelled filter_name or FilterName would be skipped as unknown and this
        /// property would stay null.
        /// </summary>
        [XmlElement ("Filter_Name")]
        public string Filter_Name { get; set; }

        /// <summary>
        /// ResetPassword is held as text rather than as BooleanXmlSerializable, and so are
        /// AllowChangeMessageView and DefaultMessageFilter below. Whatever text the source sends is
        /// kept as it is, and the caller has to interpret it.
        /// </summary>
        [XmlElement ("ResetPassword")]
        public string ResetPassword { get; set; }

        /// <summary>
        /// The card type and card filter settings are plain integers. Nothing ties them to an enum
        /// or checks their range, so any Int32 value, including a negative one, is accepted.
        /// </summary>
        [XmlElement ("MandatoryCardType")]
        public int? MandatoryCardType { get; set; }

        [XmlElement ("DefaultCardType")]
        public int? DefaultCardType { get; set; }

        [XmlElement ("MandatoryCardFilter")]
        public int? MandatoryCardFilter { get; set; }

        [XmlElement ("DefaultCardFilter")]
        public int? DefaultCardFilter { get; set; }

        [XmlElement ("AllowChangeMessageView")]
        public string AllowChangeMessageView { get; set; }

        [XmlElement ("DefaultMessageFilter")]
        public string DefaultMessageFilter { get; set; }

        /// <summary>
        /// The delay is kept as text, so no unit or number conversion happens. A value such as 15
        /// reaches the caller as the string "15".
        /// </summary>
        [XmlElement ("TimeoutDelay")]
        public string TimeoutDelay { get; set; }

        [XmlElement ("OperatorLoginMessage")]
        public string OperatorLoginMessage { get; set; }

        /// <summary>
        /// From here on, most permission members take one of two wrapper types,
        /// EnumSerializer&lt;AccessSimpleRights&gt; or EnumSerializer&lt;AccessExtendedRights&gt;.
        /// The type a member uses fixes which values its element may contain, so moving a right
        /// from one type to the other changes what the XML must hold.
        /// </summary>
        [XmlElement ("ActivateBadge")]
        public EnumSerializer<AccessSimpleRights>? ActivateBadge { get; set; }

        /// <summary>
        /// This flag is nullable like Hattrix, so a record that says nothing about badge requests
        /// keeps null here rather than false.
        /// </summary>
        [XmlElement ("BadgeCanBeRequested")]
        public BooleanXmlSerializable? BadgeCanBeRequested { get; set; }

        /// <summary>
        /// DefaultBadging is an int? and is parsed as xs:int. Non-integer text makes the whole read
        /// fail rather than leaving only this member null.
        /// </summary>
        [XmlElement ("DefaultBadging")]
        public int? DefaultBadging { get; set; }

        [XmlElement ("RequestBadge")]
        public EnumSerializer<AccessSimpleRights>? RequestBadge { get; set; }

        /// <summary>
        /// The count is an int?, so null means the element was absent, which is not the same as a
        /// count of 0. ShouldSerializeEnrollmentCount writes 0 but leaves null out.
        /// </summary>
        [XmlElement ("EnrollmentCount")]
        public int? EnrollmentCount { get; set; }

        [XmlElement ("EnrollmentRight")]
        public EnumSerializer<AccessSimpleRights>? EnrollmentRight { get; set; }

        /// <summary>
        /// Rights typed with AccessExtendedRights, such as this one, CardRight and ClusterRight,
        /// share one value set, so the same element text is valid in any of them.
        /// </summary>
        [XmlElement ("AccessLevelRight")]
        public EnumSerializer<AccessExtendedRights>? AccessLevelRight { get; set; }

        [XmlElement ("ActionSchedulerRight")]
        public EnumSerializer<AccessExtendedRights>? ActionSchedulerRight { get; set; }

        [XmlElement ("CardRight")]
        public EnumSerializer<AccessExtendedRights>? CardRight { get; set; }

        /// <summary>
        /// The five Change…Label members use AccessSimpleRights, so they take the simple value set
        /// even though extended rights sit on either side of them.
        /// </summary>
        [XmlElement ("ChangeAccountLabel")]
        public EnumSerializer<AccessSimpleRights>? ChangeAccountLabel { get; set; }

        [XmlElement ("ChangeCardLabel")]
        public EnumSerializer<AccessSimpleRights>? ChangeCardLabel { get; set; }

        [XmlElement ("ChangeClusterLabel")]
        public EnumSerializer<AccessSimpleRights>? ChangeClusterLabel { get; set; }

        [XmlElement ("ChangeMasterAccountLabel")]
        public EnumSerializer<AccessSimpleRights>? ChangeMasterAccountLabel { get; set; }

        [XmlElement ("ChangeSiteLabel")]
        public EnumSerializer<AccessSimpleRights>? ChangeSiteLabel { get; set; }

        /// <summary>
        /// This right, DeviceControllerRight and the Device… rights below are each a separate
        /// element. No member inherits its value from another when one of them is missing.
        /// </summary>
        [XmlElement ("ClusterRight")]
        public EnumSerializer<AccessExtendedRights>? ClusterRight { get; set; }

        [XmlElement ("DeviceControllerRight")]
        public EnumSerializer<AccessExtendedRights>? DeviceControllerRight { get; set; }

        [XmlElement ("ReloadFirmwareRight")]
        public EnumSerializer<AccessSimpleRights>? ReloadFirmwareRight { get; set; }

        /// <summary>
        /// This is the only member typed with CsvImportRights, so its accepted values come from
        /// that enum alone and not from the simple or extended sets.
        /// </summary>
        [XmlElement ("CSVImportRight")]
        public EnumSerializer<CsvImportRights>? CSVImportRight { get; set; }

        [XmlElement ("CustomizationRight")]
        public EnumSerializer<AccessSimpleRights>? CustomizationRight { get; set; }

        [XmlElement ("DoorExceptionRight")]
        public EnumSerializer<AccessSimpleRights>? DoorExceptionRight { get; set; }

        [XmlElement ("DoorOperationRight")]
        public EnumSerializer<AccessSimpleRights>? DoorOperationRight { get; set; }

        /// <summary>
        /// The operation rights (DoorOperationRight) and the device rights (DeviceDoorRight) use
        /// different wrapper types, so door access is described by two independent values.
        /// </summary>
        [XmlElement ("DeviceDoorRight")]
        public EnumSerializer<AccessExtendedRights>? DeviceDoorRight { get; set; }

        [XmlElement ("DoorRightUnlockSchedule")]
        public EnumSerializer<AccessSimpleRights>? DoorRightUnlockSchedule { get; set; }

        [XmlElement ("ElevatorOperationRight")]
        public EnumSerializer<AccessSimpleRights>? ElevatorOperationRight { get; set; }

        [XmlElement ("HolidayRight")]
        public EnumSerializer<AccessExtendedRights>? HolidayRight { get; set; }

        [XmlElement ("InputOperationRight")]
        public EnumSerializer<AccessSimpleRights>? InputOperationRight { get; set; }

        [XmlElement ("DeviceInputRight")]
        public EnumSerializer<AccessExtendedRights>? DeviceInputRight { get; set; }

        [XmlElement ("DeviceOutputRight")]
        public EnumSerializer<AccessExtendedRights>? DeviceOutputRight { get; set; }

        [XmlElement ("DeviceRelayRight")]
        public EnumSerializer<AccessExtendedRights>? DeviceRelayRight { get; set; }

        [XmlElement ("DeviceSiteRight")]
        public EnumSerializer<AccessExtendedRights>? DeviceSiteRight { get; set; }

        /// <summary>
        /// This uses AccessSimpleRights like its neighbours, so it takes the same set of values as
        /// the other simple rights.
        /// </summary>
        [XmlElement ("EmailNotification")]
        public EnumSerializer<AccessSimpleRights>? EmailNotification { get; set; }

        [XmlElement ("GatewayRight")]
        public EnumSerializer<AccessExtendedRights>? GatewayRight { get; set; }

        [XmlElement ("GraphicRight")]
        public EnumSerializer<AccessExtendedRights>? GraphicRight { get; set; }

        [XmlElement ("LastTransactionRight")]
        public EnumSerializer<AccessSimpleRights>? LastTransactionRight { get; set; }

        /// <summary>
        /// OperatorRight uses the extended value set, like the other object-level rights around it.
        /// </summary>
        [XmlElement ("OperatorRight")]
        public EnumSerializer<AccessExtendedRights>? OperatorRight { get; set; }

        [XmlElement ("PanelComponentRight")]
        public EnumSerializer<AccessExtendedRights>? PanelComponentRight { get; set; }

        [XmlElement ("PanelRight")]
        public EnumSerializer<AccessExtendedRights>? PanelRight { get; set; }

        [XmlElement ("PrintBadgeRight")]
        public EnumSerializer<AccessSimpleRights>? PrintBadgeRight { get; set; }

        [XmlElement ("RelayOperationRight")]
        public EnumSerializer<AccessSimpleRights>? RelayOperationRight { get; set; }

        [XmlElement ("ReportRight")]
        public EnumSerializer<AccessSimpleRights>? ReportRight { get; set; }

        [XmlElement ("ScheduleRight")]
        public EnumSerializer<AccessExtendedRights>? ScheduleRight { get; set; }

        [XmlElement ("SwitchAccountRight")]
        public EnumSerializer<AccessSimpleRights>? SwitchAccountRight { get; set; }

        /// <summary>
        /// TenantListRight is an extended right. ConfigurationTenantListMenu further down is a
        /// separate simple value, and nothing here keeps the two in agreement.
        /// </summary>
        [XmlElement ("TenantListRight")]
        public EnumSerializer<AccessExtendedRights>? TenantListRight { get; set; }

        [XmlElement ("URLRight")]
        public EnumSerializer<AccessSimpleRights>? URLRight { get; set; }

        [XmlElement ("OperationIntegratedPanelMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationIntegratedPanelMenu { get; set; }

        [XmlElement ("ViewDoorAccessList")]
        public EnumSerializer<AccessSimpleRights>? ViewDoorAccessList { get; set; }

        /// <summary>
        /// VideoViewRight is an extended right, while the WEB… video members below it use other
        /// types, so each video setting is read independently.
        /// </summary>
        [XmlElement ("VideoViewRight")]
        public EnumSerializer<AccessExtendedRights>? VideoViewRight { get; set; }

        /// <summary>
        /// The WEB… members from here through WEBTools use AccessSimpleRights.
        /// </summary>
        [XmlElement ("WEBExportVideo")]
        public EnumSerializer<AccessSimpleRights>? WEBExportVideo { get; set; }

        [XmlElement ("WEBGraphic")]
        public EnumSerializer<AccessSimpleRights>? WEBGraphic { get; set; }

        [XmlElement ("WEBLiveVideo")]
        public EnumSerializer<AccessSimpleRights>? WEBLiveVideo { get; set; }

        [XmlElement ("WEBPlaybackVideo")]
        public EnumSerializer<AccessSimpleRights>? WEBPlaybackVideo { get; set; }

        [XmlElement ("WEBTools")]
        public EnumSerializer<AccessSimpleRights>? WEBTools { get; set; }

        /// <summary>
        /// This is the only member typed with AccessVideoRights. Its WEB… neighbours use
        /// AccessSimpleRights, so text valid for them is not necessarily accepted here.
        /// </summary>
        [XmlElement ("WEBVideo")]
        public EnumSerializer<AccessVideoRights>? WEBVideo { get; set; }

        /// <summary>
        /// The menu members from here to ToolMenu all use AccessSimpleRights and are independent
        /// elements. A parent such as ConfigurationMenu is not consulted when a child such as
        /// ConfigurationSiteMenu is read or written.
        /// </summary>
        [XmlElement ("ConfigurationAccessLevelMenu")]
        public EnumSerializer<AccessSimpleRights>? ConfigurationAccessLevelMenu { get; set; }

        [XmlElement ("ConfigurationHolidayMenu")]
        public EnumSerializer<AccessSimpleRights>? ConfigurationHolidayMenu { get; set; }

        [XmlElement ("ConfigurationMenu")]
        public EnumSerializer<AccessSimpleRights>? ConfigurationMenu { get; set; }

        [XmlElement ("ConfigurationScheduleMenu")]
        public EnumSerializer<AccessSimpleRights>? ConfigurationScheduleMenu { get; set; }

        [XmlElement ("ConfigurationSiteMenu")]
        public EnumSerializer<AccessSimpleRights>? ConfigurationSiteMenu { get; set; }

        [XmlElement ("ConfigurationTenantListMenu")]
        public EnumSerializer<AccessSimpleRights>? ConfigurationTenantListMenu { get; set; }

        [XmlElement ("ConfigurationUserMenu")]
        public EnumSerializer<AccessSimpleRights>? ConfigurationUserMenu { get; set; }

        [XmlElement ("DockviewMenu")]
        public EnumSerializer<AccessSimpleRights>? DockviewMenu { get; set; }

        /// <summary>
        /// HardwareSetupMenu and the HardwareSetupCluster, Door, Input, Relay and Site members
        /// further down are separate values, and this class keeps no link between them.
        /// </summary>
        [XmlElement ("HardwareSetupMenu")]
        public EnumSerializer<AccessSimpleRights>? HardwareSetupMenu { get; set; }

        [XmlElement ("ConfigurationOperatorMenu")]
        public EnumSerializer<AccessSimpleRights>? ConfigurationOperatorMenu { get; set; }

        /// <summary>
        /// OperationMenu and its Operation… submenus follow the same rule as the configuration
        /// menus: each is read and written on its own.
        /// </summary>
        [XmlElement ("OperationMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationMenu { get; set; }

        [XmlElement ("OperationDoorElevatorMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationDoorElevatorMenu { get; set; }

        [XmlElement ("OperationDoorMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationDoorMenu { get; set; }

        [XmlElement ("OperationEventMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationEventMenu { get; set; }

        [XmlElement ("OperationInputMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationInputMenu { get; set; }

        [XmlElement ("OperationRelayMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationRelayMenu { get; set; }

        [XmlElement ("OperationMapMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationMapMenu { get; set; }

        [XmlElement ("OperationReportMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationReportMenu { get; set; }

        [XmlElement ("OperationUserMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationUserMenu { get; set; }

        [XmlElement ("OperationVideoMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationVideoMenu { get; set; }

        [XmlElement ("OperationActionSchedulerMenu")]
        public EnumSerializer<AccessSimpleRights>? OperationActionSchedulerMenu { get; set; }

        [XmlElement ("ToolMenu")]
        public EnumSerializer<AccessSimpleRights>? ToolMenu { get; set; }

        /// <summary>
        /// The five HardwareSetup… entries are simple rights, each nullable and each written only
        /// when set.
        /// </summary>
        [XmlElement ("HardwareSetupCluster")]
        public EnumSerializer<AccessSimpleRights>? HardwareSetupCluster { get; set; }

        [XmlElement ("HardwareSetupDoor")]
        public EnumSerializer<AccessSimpleRights>? HardwareSetupDoor { get; set; }

        [XmlElement ("HardwareSetupInput")]
        public EnumSerializer<AccessSimpleRights>? HardwareSetupInput { get; set; }

        [XmlElement ("HardwareSetupRelay")]
        public EnumSerializer<AccessSimpleRights>? HardwareSetupRelay { get; set; }

        [XmlElement ("HardwareSetupSite")]
        public EnumSerializer<AccessSimpleRights>? HardwareSetupSite { get; set; }

        /// <summary>
        /// The Hide… members use VisibilityRights instead of a boolean, so the value for each field
        /// comes from that enum. HideCardInfo1 to 40 and HideEmail use the same type.
        /// </summary>
        [XmlElement ("HideBadging")]
        public EnumSerializer<VisibilityRights>? HideBadging { get; set; }

        [XmlElement ("HideCardFilter")]
        public EnumSerializer<VisibilityRights>? HideCardFilter { get; set; }

        [XmlElement ("HideCardValidation")]
        public EnumSerializer<VisibilityRights>? HideCardValidation { get; set; }

        [XmlElement ("HideCardType")]
        public EnumSerializer<VisibilityRights>? HideCardType { get; set; }

        [XmlElement ("HideComment")]
        public EnumSerializer<VisibilityRights>? HideComment { get; set; }

        [XmlElement ("HideMiscellaneous")]
        public EnumSerializer<VisibilityRights>? HideMiscellaneous { get; set; }

        [XmlElement ("HidePicture")]
        public EnumSerializer<VisibilityRights>? HidePicture { get; set; }

        [XmlElement ("HidePin")]
        public EnumSerializer<VisibilityRights>? HidePin { get; set; }

        [XmlElement ("HidePinContent")]
        public EnumSerializer<VisibilityRights>? HidePinContent { get; set; }

        [XmlElement ("HideSignature")]
        public EnumSerializer<VisibilityRights>? HideSignature { get; set; }

        [XmlElement ("HideSupervisor")]
        public EnumSerializer<VisibilityRights>? HideSupervisor { get; set; }

        [XmlElement ("HideThumbnail")]
        public EnumSerializer<VisibilityRights>? HideThumbnail { get; set; }

        [XmlElement ("HideUsage")]
        public EnumSerializer<VisibilityRights>? HideUsage { get; set; }

        [XmlElement ("HideViewAccess")]
        public EnumSerializer<VisibilityRights>? HideViewAccess { get; set; }

        [XmlElement ("HideViewLast")]
        public EnumSerializer<VisibilityRights>? HideViewLast { get; set; }

        /// <summary>
        /// The PIN length is only stored. Nothing here limits its range or checks it against any
        /// PIN text.
        /// </summary>
        [XmlElement ("PINLength")]
        public int? PINLength { get; set; }

        /// <summary>
        /// The width is kept as text, so a decimal such as 1.5 is stored without culture-dependent
        /// parsing and cannot fail on a comma or a point.
        /// </summary>
        [XmlElement ("SignaturePenWidth")]
        public string SignaturePenWidth { get; set; }

        /// <summary>
        /// The Exist…, Enable…, Extended… and Show… flags are BooleanXmlSerializable?, like
        /// Hattrix. Any one of them may be absent, and an absent flag stays null rather than false.
        /// </summary>
        [XmlElement ("ExistCredential")]
        public BooleanXmlSerializable? ExistCredential { get; set; }

        [XmlElement ("EnableDoorException")]
        public BooleanXmlSerializable? EnableDoorException { get; set; }

        [XmlElement ("EnhanceSchedule")]
        public BooleanXmlSerializable? EnhanceSchedule { get; set; }

        [XmlElement ("ExtendedSchedule")]
        public BooleanXmlSerializable? ExtendedSchedule { get; set; }

        /// <summary>
        /// The message limit is held as text, not as int?, so non-numeric content does not stop the
        /// read, and any conversion is left to the caller.
        /// </summary>
        [XmlElement ("MaxWEBMessages")]
        public string MaxWEBMessages { get; set; }

        /// <summary>
        /// Colour and logo version text are kept unparsed, and no format is checked here.
        /// </summary>
        [XmlElement ("WEBDefaultColor")]
        public string WEBDefaultColor { get; set; }

        [XmlElement ("WEBLogoVersion")]
        public string WEBLogoVersion { get; set; }

        [XmlElement ("EnableIntrusionUserLink")]
        public BooleanXmlSerializable? EnableIntrusionUserLink { get; set; }

        [XmlElement ("ExistElevator")]
        public BooleanXmlSerializable? ExistElevator { get; set; }

        [XmlElement ("ExistIntegratedPanel")]
        public BooleanXmlSerializable? ExistIntegratedPanel { get; set; }

        [XmlElement ("ShowIntegrationPackage")]
        public BooleanXmlSerializable? ShowIntegrationPackage { get; set; }

        [XmlElement ("ShowVideoPackage")]
        public BooleanXmlSerializable? ShowVideoPackage { get; set; }

        [XmlElement ("SystemLoginMessage")]
        public string SystemLoginMessage { get; set; }

        /// <summary>
        /// The template identifier is text, like the other ID strings, and is passed through
        /// unchanged.
        /// </summary>
        [XmlElement ("TemplateID")]
        public string TemplateID { get; set; }

        /// <summary>
        /// Site assignment uses its own enum, SiteAssignationProperties, and is written only when
        /// set.
        /// </summary>
        [XmlElement ("SiteAssignationProperty")]
        public EnumSerializer<SiteAssignationProperties>? SiteAssignationProperty { get; set; }

        /// <summary>
        /// CardNumber1 to CardNumber5 are five numbered string slots, the same count as the five
        /// MandatoryCardNumber slots further down. Each slot has its own element name, with no
        /// array behind it, so code cannot loop over the slots without naming each one.
        /// </summary>
        [XmlElement ("CardNumber1")]
        public string CardNumber1 { get; set; }

        [XmlElement ("CardNumber2")]
        public string CardNumber2 { get; set; }

        [XmlElement ("CardNumber3")]
        public string CardNumber3 { get; set; }

        [XmlElement ("CardNumber4")]
        public string CardNumber4 { get; set; }

        [XmlElement ("CardNumber5")]
        public string CardNumber5 { get; set; }

        /// <summary>
        /// This is the first of forty numbered label slots. Four families run from 1 to 40 in step:
        /// LabelCardInfo, CardInfoType, MandatoryCardInfo and HideCardInfo. Adding a forty-first
        /// slot therefore takes a property, an XmlElement name and a ShouldSerialize method in each
        /// family.
        /// </summary>
        [XmlElement ("LabelCardInfo1")]
        public string LabelCardInfo1 { get; set; }

        [XmlElement ("LabelCardInfo2")]
        public string LabelCardInfo2 { get; set; }

        [XmlElement ("LabelCardInfo3")]
        public string LabelCardInfo3 { get; set; }

        [XmlElement ("LabelCardInfo4")]
        public string LabelCardInfo4 { get; set; }

        [XmlElement ("LabelCardInfo5")]
        public string LabelCardInfo5 { get; set; }

        [XmlElement ("LabelCardInfo6")]
        public string LabelCardInfo6 { get; set; }

        [XmlElement ("LabelCardInfo7")]
        public string LabelCardInfo7 { get; set; }

        [XmlElement ("LabelCardInfo8")]
        public string LabelCardInfo8 { get; set; }

        [XmlElement ("LabelCardInfo9")]
        public string LabelCardInfo9 { get; set; }

        [XmlElement ("LabelCardInfo10")]
        public string LabelCardInfo10 { get; set; }

        [XmlElement ("LabelCardInfo11")]
        public string LabelCardInfo11 { get; set; }

        [XmlElement ("LabelCardInfo12")]
        public string LabelCardInfo12 { get; set; }

        [XmlElement ("LabelCardInfo13")]
        public string LabelCardInfo13 { get; set; }

        [XmlElement ("LabelCardInfo14")]
        public string LabelCardInfo14 { get; set; }

        [XmlElement ("LabelCardInfo15")]
        public string LabelCardInfo15 { get; set; }

        [XmlElement ("LabelCardInfo16")]
        public string LabelCardInfo16 { get; set; }

        [XmlElement ("LabelCardInfo17")]
        public string LabelCardInfo17 { get; set; }

        [XmlElement ("LabelCardInfo18")]
        public string LabelCardInfo18 { get; set; }

        [XmlElement ("LabelCardInfo19")]
        public string LabelCardInfo19 { get; set; }

        [XmlElement ("LabelCardInfo20")]
        public string LabelCardInfo20 { get; set; }

        [XmlElement ("LabelCardInfo21")]
        public string LabelCardInfo21 { get; set; }

        [XmlElement ("LabelCardInfo22")]
        public string LabelCardInfo22 { get; set; }

        [XmlElement ("LabelCardInfo23")]
        public string LabelCardInfo23 { get; set; }

        [XmlElement ("LabelCardInfo24")]
        public string LabelCardInfo24 { get; set; }

        [XmlElement ("LabelCardInfo25")]
        public string LabelCardInfo25 { get; set; }

        [XmlElement ("LabelCardInfo26")]
        public string LabelCardInfo26 { get; set; }

        [XmlElement ("LabelCardInfo27")]
        public string LabelCardInfo27 { get; set; }

        [XmlElement ("LabelCardInfo28")]
        public string LabelCardInfo28 { get; set; }

        [XmlElement ("LabelCardInfo29")]
        public string LabelCardInfo29 { get; set; }

        [XmlElement ("LabelCardInfo30")]
        public string LabelCardInfo30 { get; set; }

        [XmlElement ("LabelCardInfo31")]
        public string LabelCardInfo31 { get; set; }

        [XmlElement ("LabelCardInfo32")]
        public string LabelCardInfo32 { get; set; }

        [XmlElement ("LabelCardInfo33")]
        public string LabelCardInfo33 { get; set; }

        [XmlElement ("LabelCardInfo34")]
        public string LabelCardInfo34 { get; set; }

        [XmlElement ("LabelCardInfo35")]
        public string LabelCardInfo35 { get; set; }

        [XmlElement ("LabelCardInfo36")]
        public string LabelCardInfo36 { get; set; }

        [XmlElement ("LabelCardInfo37")]
        public string LabelCardInfo37 { get; set; }

        [XmlElement ("LabelCardInfo38")]
        public string LabelCardInfo38 { get; set; }

        [XmlElement ("LabelCardInfo39")]
        public string LabelCardInfo39 { get; set; }

        /// <summary>
        /// This is the last label slot. An element named LabelCardInfo41 in incoming XML matches no
        /// property, and XmlSerializer skips it as unknown.
        /// </summary>
        [XmlElement ("LabelCardInfo40")]
        public string LabelCardInfo40 { get; set; }

        /// <summary>
        /// Each slot's type is a LoginCardInfoTypes value. The number in the element name is the
        /// only thing that pairs CardInfoType7 with LabelCardInfo7, so a mismatch between them is
        /// not detected here.
        /// </summary>
        [XmlElement ("CardInfoType1")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType1 { get; set; }

        [XmlElement ("CardInfoType2")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType2 { get; set; }

        [XmlElement ("CardInfoType3")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType3 { get; set; }

        [XmlElement ("CardInfoType4")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType4 { get; set; }

        [XmlElement ("CardInfoType5")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType5 { get; set; }

        [XmlElement ("CardInfoType6")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType6 { get; set; }

        [XmlElement ("CardInfoType7")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType7 { get; set; }

        [XmlElement ("CardInfoType8")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType8 { get; set; }

        [XmlElement ("CardInfoType9")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType9 { get; set; }

        [XmlElement ("CardInfoType10")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType10 { get; set; }

        [XmlElement ("CardInfoType11")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType11 { get; set; }

        [XmlElement ("CardInfoType12")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType12 { get; set; }

        [XmlElement ("CardInfoType13")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType13 { get; set; }

        [XmlElement ("CardInfoType14")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType14 { get; set; }

        [XmlElement ("CardInfoType15")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType15 { get; set; }

        [XmlElement ("CardInfoType16")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType16 { get; set; }

        [XmlElement ("CardInfoType17")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType17 { get; set; }

        [XmlElement ("CardInfoType18")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType18 { get; set; }

        [XmlElement ("CardInfoType19")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType19 { get; set; }

        [XmlElement ("CardInfoType20")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType20 { get; set; }

        [XmlElement ("CardInfoType21")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType21 { get; set; }

        [XmlElement ("CardInfoType22")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType22 { get; set; }

        [XmlElement ("CardInfoType23")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType23 { get; set; }

        [XmlElement ("CardInfoType24")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType24 { get; set; }

        [XmlElement ("CardInfoType25")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType25 { get; set; }

        [XmlElement ("CardInfoType26")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType26 { get; set; }

        [XmlElement ("CardInfoType27")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType27 { get; set; }

        [XmlElement ("CardInfoType28")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType28 { get; set; }

        [XmlElement ("CardInfoType29")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType29 { get; set; }

        [XmlElement ("CardInfoType30")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType30 { get; set; }

        [XmlElement ("CardInfoType31")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType31 { get; set; }

        [XmlElement ("CardInfoType32")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType32 { get; set; }

        [XmlElement ("CardInfoType33")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType33 { get; set; }

        [XmlElement ("CardInfoType34")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType34 { get; set; }

        [XmlElement ("CardInfoType35")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType35 { get; set; }

        [XmlElement ("CardInfoType36")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType36 { get; set; }

        [XmlElement ("CardInfoType37")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType37 { get; set; }

        [XmlElement ("CardInfoType38")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType38 { get; set; }

        [XmlElement ("CardInfoType39")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType39 { get; set; }

        /// <summary>
        /// This closes the forty type slots, so types exist for the same slots as labels, 1 through
        /// 40.
        /// </summary>
        [XmlElement ("CardInfoType40")]
        public EnumSerializer<LoginCardInfoTypes>? CardInfoType40 { get; set; }

        /// <summary>
        /// The mandatory markers for the numbered slots are raw strings, not
        /// BooleanXmlSerializable, so their text is passed through without being interpreted.
        /// </summary>
        [XmlElement ("MandatoryCardInfo1")]
        public string MandatoryCardInfo1 { get; set; }

        [XmlElement ("MandatoryCardInfo2")]
        public string MandatoryCardInfo2 { get; set; }

        [XmlElement ("MandatoryCardInfo3")]
        public string MandatoryCardInfo3 { get; set; }

        [XmlElement ("MandatoryCardInfo4")]
        public string MandatoryCardInfo4 { get; set; }

        [XmlElement ("MandatoryCardInfo5")]
        public string MandatoryCardInfo5 { get; set; }

        [XmlElement ("MandatoryCardInfo6")]
        public string MandatoryCardInfo6 { get; set; }

        [XmlElement ("MandatoryCardInfo7")]
        public string MandatoryCardInfo7 { get; set; }

        [XmlElement ("MandatoryCardInfo8")]
        public string MandatoryCardInfo8 { get; set; }

        [XmlElement ("MandatoryCardInfo9")]
        public string MandatoryCardInfo9 { get; set; }

        [XmlElement ("MandatoryCardInfo10")]
        public string MandatoryCardInfo10 { get; set; }

        [XmlElement ("MandatoryCardInfo11")]
        public string MandatoryCardInfo11 { get; set; }

        [XmlElement ("MandatoryCardInfo12")]
        public string MandatoryCardInfo12 { get; set; }

        [XmlElement ("MandatoryCardInfo13")]
        public string MandatoryCardInfo13 { get; set; }

        [XmlElement ("MandatoryCardInfo14")]
        public string MandatoryCardInfo14 { get; set; }

        [XmlElement ("MandatoryCardInfo15")]
        public string MandatoryCardInfo15 { get; set; }

        [XmlElement ("MandatoryCardInfo16")]
        public string MandatoryCardInfo16 { get; set; }

        [XmlElement ("MandatoryCardInfo17")]
        public string MandatoryCardInfo17 { get; set; }

        [XmlElement ("MandatoryCardInfo18")]
        public string MandatoryCardInfo18 { get; set; }

        [XmlElement ("MandatoryCardInfo19")]
        public string MandatoryCardInfo19 { get; set; }

        [XmlElement ("MandatoryCardInfo20")]
        public string MandatoryCardInfo20 { get; set; }

        [XmlElement ("MandatoryCardInfo21")]
        public string MandatoryCardInfo21 { get; set; }

        [XmlElement ("MandatoryCardInfo22")]
        public string MandatoryCardInfo22 { get; set; }

        [XmlElement ("MandatoryCardInfo23")]
        public string MandatoryCardInfo23 { get; set; }

        [XmlElement ("MandatoryCardInfo24")]
        public string MandatoryCardInfo24 { get; set; }

        [XmlElement ("MandatoryCardInfo25")]
        public string MandatoryCardInfo25 { get; set; }

        [XmlElement ("MandatoryCardInfo26")]
        public string MandatoryCardInfo26 { get; set; }

        [XmlElement ("MandatoryCardInfo27")]
        public string MandatoryCardInfo27 { get; set; }

        [XmlElement ("MandatoryCardInfo28")]
        public string MandatoryCardInfo28 { get; set; }

        [XmlElement ("MandatoryCardInfo29")]
        public string MandatoryCardInfo29 { get; set; }

        [XmlElement ("MandatoryCardInfo30")]
        public string MandatoryCardInfo30 { get; set; }

        [XmlElement ("MandatoryCardInfo31")]
        public string MandatoryCardInfo31 { get; set; }

        [XmlElement ("MandatoryCardInfo32")]
        public string MandatoryCardInfo32 { get; set; }

        [XmlElement ("MandatoryCardInfo33")]
        public string MandatoryCardInfo33 { get; set; }

        [XmlElement ("MandatoryCardInfo34")]
        public string MandatoryCardInfo34 { get; set; }

        [XmlElement ("MandatoryCardInfo35")]
        public string MandatoryCardInfo35 { get; set; }

        [XmlElement ("MandatoryCardInfo36")]
        public string MandatoryCardInfo36 { get; set; }

        [XmlElement ("MandatoryCardInfo37")]
        public string MandatoryCardInfo37 { get; set; }

        [XmlElement ("MandatoryCardInfo38")]
        public string MandatoryCardInfo38 { get; set; }

        [XmlElement ("MandatoryCardInfo39")]
        public string MandatoryCardInfo39 { get; set; }

        /// <summary>
        /// This is the last mandatory marker. As with the labels, slot numbers stop at 40.
        /// </summary>
        [XmlElement ("MandatoryCardInfo40")]
        public string MandatoryCardInfo40 { get; set; }

        /// <summary>
        /// There are five mandatory markers, one for each CardNumber slot, and they are kept as
        /// text as well.
        /// </summary>
        [XmlElement ("MandatoryCardNumber1")]
        public string MandatoryCardNumber1 { get; set; }

        [XmlElement ("MandatoryCardNumber2")]
        public string MandatoryCardNumber2 { get; set; }

        [XmlElement ("MandatoryCardNumber3")]
        public string MandatoryCardNumber3 { get; set; }

        [XmlElement ("MandatoryCardNumber4")]
        public string MandatoryCardNumber4 { get; set; }

        [XmlElement ("MandatoryCardNumber5")]
        public string MandatoryCardNumber5 { get; set; }

        /// <summary>
        /// Visibility for the numbered slots uses VisibilityRights, one value per slot, in the same
        /// type as the fixed Hide… members above.
        /// </summary>
        [XmlElement ("HideCardInfo1")]
        public EnumSerializer<VisibilityRights>? HideCardInfo1 { get; set; }

        [XmlElement ("HideCardInfo2")]
        public EnumSerializer<VisibilityRights>? HideCardInfo2 { get; set; }

        [XmlElement ("HideCardInfo3")]
        public EnumSerializer<VisibilityRights>? HideCardInfo3 { get; set; }

        [XmlElement ("HideCardInfo4")]
        public EnumSerializer<VisibilityRights>? HideCardInfo4 { get; set; }

        [XmlElement ("HideCardInfo5")]
        public EnumSerializer<VisibilityRights>? HideCardInfo5 { get; set; }

        [XmlElement ("HideCardInfo6")]
        public EnumSerializer<VisibilityRights>? HideCardInfo6 { get; set; }

        [XmlElement ("HideCardInfo7")]
        public EnumSerializer<VisibilityRights>? HideCardInfo7 { get; set; }

        [XmlElement ("HideCardInfo8")]
        public EnumSerializer<VisibilityRights>? HideCardInfo8 { get; set; }

        [XmlElement ("HideCardInfo9")]
        public EnumSerializer<VisibilityRights>? HideCardInfo9 { get; set; }

        [XmlElement ("HideCardInfo10")]
        public EnumSerializer<VisibilityRights>? HideCardInfo10 { get; set; }

        [XmlElement ("HideCardInfo11")]
        public EnumSerializer<VisibilityRights>? HideCardInfo11 { get; set; }

        [XmlElement ("HideCardInfo12")]
        public EnumSerializer<VisibilityRights>? HideCardInfo12 { get; set; }

        [XmlElement ("HideCardInfo13")]
        public EnumSerializer<VisibilityRights>? HideCardInfo13 { get; set; }

        [XmlElement ("HideCardInfo14")]
        public EnumSerializer<VisibilityRights>? HideCardInfo14 { get; set; }

        [XmlElement ("HideCardInfo15")]
        public EnumSerializer<VisibilityRights>? HideCardInfo15 { get; set; }

        [XmlElement ("HideCardInfo16")]
        public EnumSerializer<VisibilityRights>? HideCardInfo16 { get; set; }

        [XmlElement ("HideCardInfo17")]
        public EnumSerializer<VisibilityRights>? HideCardInfo17 { get; set; }

        [XmlElement ("HideCardInfo18")]
        public EnumSerializer<VisibilityRights>? HideCardInfo18 { get; set; }

        [XmlElement ("HideCardInfo19")]
        public EnumSerializer<VisibilityRights>? HideCardInfo19 { get; set; }

        [XmlElement ("HideCardInfo20")]
        public EnumSerializer<VisibilityRights>? HideCardInfo20 { get; set; }

        [XmlElement ("HideCardInfo21")]
        public EnumSerializer<VisibilityRights>? HideCardInfo21 { get; set; }

        [XmlElement ("HideCardInfo22")]
        public EnumSerializer<VisibilityRights>? HideCardInfo22 { get; set; }

        [XmlElement ("HideCardInfo23")]
        public EnumSerializer<VisibilityRights>? HideCardInfo23 { get; set; }

        [XmlElement ("HideCardInfo24")]
        public EnumSerializer<VisibilityRights>? HideCardInfo24 { get; set; }

        [XmlElement ("HideCardInfo25")]
        public EnumSerializer<VisibilityRights>? HideCardInfo25 { get; set; }

        [XmlElement ("HideCardInfo26")]
        public EnumSerializer<VisibilityRights>? HideCardInfo26 { get; set; }

        [XmlElement ("HideCardInfo27")]
        public EnumSerializer<VisibilityRights>? HideCardInfo27 { get; set; }

        [XmlElement ("HideCardInfo28")]
        public EnumSerializer<VisibilityRights>? HideCardInfo28 { get; set; }

        [XmlElement ("HideCardInfo29")]
        public EnumSerializer<VisibilityRights>? HideCardInfo29 { get; set; }

        [XmlElement ("HideCardInfo30")]
        public EnumSerializer<VisibilityRights>? HideCardInfo30 { get; set; }

        [XmlElement ("HideCardInfo31")]
        public EnumSerializer<VisibilityRights>? HideCardInfo31 { get; set; }

        [XmlElement ("HideCardInfo32")]
        public EnumSerializer<VisibilityRights>? HideCardInfo32 { get; set; }

        [XmlElement ("HideCardInfo33")]
        public EnumSerializer<VisibilityRights>? HideCardInfo33 { get; set; }

        [XmlElement ("HideCardInfo34")]
        public EnumSerializer<VisibilityRights>? HideCardInfo34 { get; set; }

        [XmlElement ("HideCardInfo35")]
        public EnumSerializer<VisibilityRights>? HideCardInfo35 { get; set; }

        [XmlElement ("HideCardInfo36")]
        public EnumSerializer<VisibilityRights>? HideCardInfo36 { get; set; }

        [XmlElement ("HideCardInfo37")]
        public EnumSerializer<VisibilityRights>? HideCardInfo37 { get; set; }

        [XmlElement ("HideCardInfo38")]
        public EnumSerializer<VisibilityRights>? HideCardInfo38 { get; set; }

        [XmlElement ("HideCardInfo39")]
        public EnumSerializer<VisibilityRights>? HideCardInfo39 { get; set; }

        [XmlElement ("HideCardInfo40")]
        public EnumSerializer<VisibilityRights>? HideCardInfo40 { get; set; }

        /// <summary>
        /// AccountInfo, ClusterInfo and SiteInfo each run from 1 to 20, half the 40 of the card
        /// info families. Each holds one plain text value per slot.
        /// </summary>
        [XmlElement ("AccountInfo1")]
        public string AccountInfo1 { get; set; }

        [XmlElement ("AccountInfo2")]
        public string AccountInfo2 { get; set; }

        [XmlElement ("AccountInfo3")]
        public string AccountInfo3 { get; set; }

        [XmlElement ("AccountInfo4")]
        public string AccountInfo4 { get; set; }

        [XmlElement ("AccountInfo5")]
        public string AccountInfo5 { get; set; }

        [XmlElement ("AccountInfo6")]
        public string AccountInfo6 { get; set; }

        [XmlElement ("AccountInfo7")]
        public string AccountInfo7 { get; set; }

        [XmlElement ("AccountInfo8")]
        public string AccountInfo8 { get; set; }

        [XmlElement ("AccountInfo9")]
        public string AccountInfo9 { get; set; }

        [XmlElement ("AccountInfo10")]
        public string AccountInfo10 { get; set; }

        [XmlElement ("AccountInfo11")]
        public string AccountInfo11 { get; set; }

        [XmlElement ("AccountInfo12")]
        public string AccountInfo12 { get; set; }

        [XmlElement ("AccountInfo13")]
        public string AccountInfo13 { get; set; }

        [XmlElement ("AccountInfo14")]
        public string AccountInfo14 { get; set; }

        [XmlElement ("AccountInfo15")]
        public string AccountInfo15 { get; set; }

        [XmlElement ("AccountInfo16")]
        public string AccountInfo16 { get; set; }

        [XmlElement ("AccountInfo17")]
        public string AccountInfo17 { get; set; }

        [XmlElement ("AccountInfo18")]
        public string AccountInfo18 { get; set; }

        [XmlElement ("AccountInfo19")]
        public string AccountInfo19 { get; set; }

        [XmlElement ("AccountInfo20")]
        public string AccountInfo20 { get; set; }

        /// <summary>
        /// These are twenty cluster slots, numbered and handled the same way as the account slots.
        /// </summary>
        [XmlElement ("ClusterInfo1")]
        public string ClusterInfo1 { get; set; }

        [XmlElement ("ClusterInfo2")]
        public string ClusterInfo2 { get; set; }

        [XmlElement ("ClusterInfo3")]
        public string ClusterInfo3 { get; set; }

        [XmlElement ("ClusterInfo4")]
        public string ClusterInfo4 { get; set; }

        [XmlElement ("ClusterInfo5")]
        public string ClusterInfo5 { get; set; }

        [XmlElement ("ClusterInfo6")]
        public string ClusterInfo6 { get; set; }

        [XmlElement ("ClusterInfo7")]
        public string ClusterInfo7 { get; set; }

        [XmlElement ("ClusterInfo8")]
        public string ClusterInfo8 { get; set; }

        [XmlElement ("ClusterInfo9")]
        public string ClusterInfo9 { get; set; }

        [XmlElement ("ClusterInfo10")]
        public string ClusterInfo10 { get; set; }

        [XmlElement ("ClusterInfo11")]
        public string ClusterInfo11 { get; set; }

        [XmlElement ("ClusterInfo12")]
        public string ClusterInfo12 { get; set; }

        [XmlElement ("ClusterInfo13")]
        public string ClusterInfo13 { get; set; }

        [XmlElement ("ClusterInfo14")]
        public string ClusterInfo14 { get; set; }

        [XmlElement ("ClusterInfo15")]
        public string ClusterInfo15 { get; set; }

        [XmlElement ("ClusterInfo16")]
        public string ClusterInfo16 { get; set; }

        [XmlElement ("ClusterInfo17")]
        public string ClusterInfo17 { get; set; }

        [XmlElement ("ClusterInfo18")]
        public string ClusterInfo18 { get; set; }

        [XmlElement ("ClusterInfo19")]
        public string ClusterInfo19 { get; set; }

        [XmlElement ("ClusterInfo20")]
        public string ClusterInfo20 { get; set; }

        /// <summary>
        /// These are twenty site slots. The last one, SiteInfo20, is followed by unrelated members,
        /// not by a further slot.
        /// </summary>
        [XmlElement ("SiteInfo1")]
        public string SiteInfo1 { get; set; }

        [XmlElement ("SiteInfo2")]
        public string SiteInfo2 { get; set; }

        [XmlElement ("SiteInfo3")]
        public string SiteInfo3 { get; set; }

        [XmlElement ("SiteInfo4")]
        public string SiteInfo4 { get; set; }

        [XmlElement ("SiteInfo5")]
        public string SiteInfo5 { get; set; }

        [XmlElement ("SiteInfo6")]
        public string SiteInfo6 { get; set; }

        [XmlElement ("SiteInfo7")]
        public string SiteInfo7 { get; set; }

        [XmlElement ("SiteInfo8")]
        public string SiteInfo8 { get; set; }

        [XmlElement ("SiteInfo9")]
        public string SiteInfo9 { get; set; }

        [XmlElement ("SiteInfo10")]
        public string SiteInfo10 { get; set; }

        [XmlElement ("SiteInfo11")]
        public string SiteInfo11 { get; set; }

        [XmlElement ("SiteInfo12")]
        public string SiteInfo12 { get; set; }

        [XmlElement ("SiteInfo13")]
        public string SiteInfo13 { get; set; }

        [XmlElement ("SiteInfo14")]
        public string SiteInfo14 { get; set; }

        [XmlElement ("SiteInfo15")]
        public string SiteInfo15 { get; set; }

        [XmlElement ("SiteInfo16")]
        public string SiteInfo16 { get; set; }

        [XmlElement ("SiteInfo17")]
        public string SiteInfo17 { get; set; }

        [XmlElement ("SiteInfo18")]
        public string SiteInfo18 { get; set; }

        [XmlElement ("SiteInfo19")]
        public string SiteInfo19 { get; set; }

        [XmlElement ("SiteInfo20")]
        public string SiteInfo20 { get; set; }

        /// <summary>
        /// AllowKTLite and BypassREXMessageScheduleActivated are nullable flags handled like the
        /// other BooleanXmlSerializable members.
        /// </summary>
        [XmlElement ("AllowKTLite")]
        public BooleanXmlSerializable? AllowKTLite { get; set; }

        [XmlElement ("BypassREXMessageScheduleActivated")]
        public BooleanXmlSerializable? BypassREXMessageScheduleActivated { get; set; }

        /// <summary>
        /// DeviceAssociationRight, ReportTemplateRight and CommissioningRight are further extended
        /// rights and share the value set of AccessLevelRight and the others.
        /// </summary>
        [XmlElement ("DeviceAssociationRight")]
        public EnumSerializer<AccessExtendedRights>? DeviceAssociationRight { get; set; }

        [XmlElement ("ReportTemplateRight")]
        public EnumSerializer<AccessExtendedRights>? ReportTemplateRight { get; set; }

        [XmlElement ("CommissioningRight")]
        public EnumSerializer<AccessExtendedRights>? CommissioningRight { get; set; }

        /// <summary>
        /// ControllerOperationRight and OutputOperationRight are simple rights, like the Door… and
        /// Relay… operation rights above.
        /// </summary>
        [XmlElement ("ControllerOperationRight")]
        public EnumSerializer<AccessSimpleRights>? ControllerOperationRight { get; set; }

        [XmlElement ("OutputOperationRight")]
        public EnumSerializer<AccessSimpleRights>? OutputOperationRight { get; set; }

        /// <summary>
        /// The contents are mapped by OperatorSessionDto. On read, an instance is built only when a
        /// Session element is present, so code using this property must handle null.
        /// </summary>
        [XmlElement ("Session")]
        public OperatorSessionDto Session { get; set; }
        /// <summary>
        /// The element named ID binds to the property Id. The matching ShouldSerializeId method
        /// below is named after the property and not the element, because XmlSerializer looks such
        /// methods up by member name.
        /// </summary>
        [XmlElement ("ID")]
        public int? Id { get; set; }

        /// <summary>
        /// XmlArray and XmlArrayItem produce a wrapper element with one TechnicianLoginAccount
        /// child for each list entry. On read, a wrapper with children gives a filled list, an
        /// empty wrapper gives an empty list, and a missing wrapper leaves null. On write, null
        /// drops the wrapper, while an empty list still writes an empty wrapper element.
        /// </summary>
        [XmlArray ("TechnicianLoginAccounts")]
        [XmlArrayItem ("TechnicianLoginAccount")]
        public List<TechnicianLoginAccountDto> TechnicianLoginAccounts { get; set; }

        /// <summary>
        /// GoPassRight and HIDMobileAccessRight are simple rights, and HideEmail uses
        /// VisibilityRights, each paired with its own ShouldSerialize method at the end of the
        /// class.
        /// </summary>
        [XmlElement ("GoPassRight")]
        public EnumSerializer<AccessSimpleRights>? GoPassRight { get; set; }

        [XmlElement ("HideEmail")]
        public EnumSerializer<VisibilityRights>? HideEmail { get; set; }
        [XmlElement ("HIDMobileAccessRight")]
        public EnumSerializer<AccessSimpleRights>? HIDMobileAccessRight { get; set; }

        /// <summary>
        /// Whether the system has its Salto locks configured, and the Salto encoder chosen for the
        /// operator's PPD (none when empty): no query of the server names them otherwise.
        /// </summary>
        [XmlElement ("IsSaltoConfigured")]
        public BooleanXmlSerializable? IsSaltoConfigured { get; set; }

        /// <summary>
        /// With no ShouldSerialize method, a null value is left out under XmlElement's default
        /// handling, while an empty string is still written as an empty element.
        /// </summary>
        [XmlElement ("SaltoEncoderSelected")]
        public string SaltoEncoderSelected { get; set; }

        /// <summary>
        /// XmlSerializer finds this method through the pattern ShouldSerialize plus the property
        /// name and calls it only while writing. Returning false drops the SessionKey element. Only
        /// null is excluded, so an empty string still produces &lt;SessionKey /&gt;.
        /// </summary>
        public bool ShouldSerializeSessionKey()
        {
            return SessionKey != null;
        }
        /// <summary>
        /// This check has the same form as every other ShouldSerialize method in the class: the
        /// element is written exactly when the property is not null.
        /// </summary>
        public bool ShouldSerializeConnectionName()
        {
            return ConnectionName != null;
        }
        /// <summary>
        /// For a flag, null drops the element but a false value is still written, so the output
        /// shows the difference between an unset flag and false.
        /// </summary>
        public bool ShouldSerializeHattrix()
        {
            return Hattrix != null;
        }
        /// <summary>
        /// Without this method, a null int? would be written as an element with xsi:nil="true".
        /// Returning false keeps it out. A value of 0 is not null, so it is written as
        /// &lt;MaxNameChar&gt;0&lt;/MaxNameChar&gt;.
        /// </summary>
        public bool ShouldSerializeMaxNameChar()
        {
            return MaxNameChar != null;
        }
        /// <summary>
        /// Version strings are written whenever they are set, even when empty. Only null removes
        /// them.
        /// </summary>
        public bool ShouldSerializeServerVersion()
        {
            return ServerVersion != null;
        }
        public bool ShouldSerializeSmartlinkVersion()
        {
            return SmartlinkVersion != null;
        }
        public bool ShouldSerializeSmartServiceVersion()
        {
            return SmartServiceVersion != null;
        }
        /// <summary>
        /// SystemID = "" still produces an empty SystemID element. Only null is left out.
        /// </summary>
        public bool ShouldSerializeSystemID()
        {
            return SystemID != null;
        }
        /// <summary>
        /// A null enum wrapper is left out, and any wrapper that is set is written, whatever value
        /// it holds.
        /// </summary>
        public bool ShouldSerializeSystemName()
        {
            return SystemName != null;
        }
        /// <summary>
        /// The time text is written exactly as stored. This check looks only at null and does not
        /// look at the format.
        /// </summary>
        public bool ShouldSerializeUTCDateTime()
        {
            return UTCDateTime != null;
        }
        public bool ShouldSerializeMasterAccountLoginMessage()
        {
            return MasterAccountLoginMessage != null;
        }
        public bool ShouldSerializeAccountID()
        {
            return AccountID != null;
        }
        public bool ShouldSerializeAccountName()
        {
            return AccountName != null;
        }
        public bool ShouldSerializeAccountLoginMessage()
        {
            return AccountLoginMessage != null;
        }
        /// <summary>
        /// This has the same null rule as SystemName. A BillingType that was never assigned does
        /// not appear in the output.
        /// </summary>
        public bool ShouldSerializeBillingType()
        {
            return BillingType != null;
        }
        public bool ShouldSerializeMasterAccountID()
        {
            return MasterAccountID != null;
        }
        /// <summary>
        /// For example, OperatorID = 42 writes &lt;OperatorID&gt;42&lt;/OperatorID&gt;, while
        /// OperatorID = null writes nothing, so a record with no operator number carries no element
        /// at all.
        /// </summary>
        public bool ShouldSerializeOperatorID()
        {
            return OperatorID != null;
        }
        public bool ShouldSerializeLastLogin()
        {
            return LastLogin != null;
        }
        public bool ShouldSerializeUserName()
        {
            return UserName != null;
        }
        public bool ShouldSerializeOperatorName()
        {
            return OperatorName != null;
        }
        public bool ShouldSerializeFullName()
        {
            return FullName != null;
        }
        public bool ShouldSerializeOperatorEmail()
        {
            return OperatorEmail != null;
        }
        public bool ShouldSerializeFirstLanguageLabel()
        {
            return FirstLanguageLabel != null;
        }
        public bool ShouldSerializeSecondLanguageLabel()
        {
            return SecondLanguageLabel != null;
        }
        public bool ShouldSerializeLanguageCode()
        {
            return LanguageCode != null;
        }
        /// <summary>
        /// SecurityLevelID = 0 is still written, because only a missing value counts as absent.
        /// </summary>
        public bool ShouldSerializeSecurityLevelID()
        {
            return SecurityLevelID != null;
        }
        public bool ShouldSerializeSecurityLevelName()
        {
            return SecurityLevelName != null;
        }
        public bool ShouldSerializeFilterID()
        {
            return FilterID != null;
        }
        /// <summary>
        /// The underscore stays in this method name because the name must match the property
        /// Filter_Name exactly. If the property were renamed and this method were not, the
        /// serializer would no longer call it.
        /// </summary>
        public bool ShouldSerializeFilter_Name()
        {
            return Filter_Name != null;
        }
        public bool ShouldSerializeResetPassword()
        {
            return ResetPassword != null;
        }
        /// <summary>
        /// The four card type and filter checks below each test their own int?, so any subset of
        /// them can appear in the output.
        /// </summary>
        public bool ShouldSerializeMandatoryCardType()
        {
            return MandatoryCardType != null;
        }
        public bool ShouldSerializeDefaultCardType()
        {
            return DefaultCardType != null;
        }
        public bool ShouldSerializeMandatoryCardFilter()
        {
            return MandatoryCardFilter != null;
        }
        public bool ShouldSerializeDefaultCardFilter()
        {
            return DefaultCardFilter != null;
        }
        public bool ShouldSerializeAllowChangeMessageView()
        {
            return AllowChangeMessageView != null;
        }
        public bool ShouldSerializeDefaultMessageFilter()
        {
            return DefaultMessageFilter != null;
        }
        public bool ShouldSerializeTimeoutDelay()
        {
            return TimeoutDelay != null;
        }
        public bool ShouldSerializeOperatorLoginMessage()
        {
            return OperatorLoginMessage != null;
        }
        /// <summary>
        /// This is the first of the rights checks. Each right below follows the same rule, so an
        /// instance with only a few rights set writes only those rights.
        /// </summary>
        public bool ShouldSerializeActivateBadge()
        {
            return ActivateBadge != null;
        }
        public bool ShouldSerializeBadgeCanBeRequested()
        {
            return BadgeCanBeRequested != null;
        }
        public bool ShouldSerializeDefaultBadging()
        {
            return DefaultBadging != null;
        }
        public bool ShouldSerializeRequestBadge()
        {
            return RequestBadge != null;
        }
        /// <summary>
        /// EnrollmentCount = 0 writes &lt;EnrollmentCount&gt;0&lt;/EnrollmentCount&gt;, while null
        /// omits it.
        /// </summary>
        public bool ShouldSerializeEnrollmentCount()
        {
            return EnrollmentCount != null;
        }
        public bool ShouldSerializeEnrollmentRight()
        {
            return EnrollmentRight != null;
        }
        public bool ShouldSerializeAccessLevelRight()
        {
            return AccessLevelRight != null;
        }
        public bool ShouldSerializeActionSchedulerRight()
        {
            return ActionSchedulerRight != null;
        }
        public bool ShouldSerializeCardRight()
        {
            return CardRight != null;
        }
        public bool ShouldSerializeChangeAccountLabel()
        {
            return ChangeAccountLabel != null;
        }
        public bool ShouldSerializeChangeCardLabel()
        {
            return ChangeCardLabel != null;
        }
        public bool ShouldSerializeChangeClusterLabel()
        {
            return ChangeClusterLabel != null;
        }
        public bool ShouldSerializeChangeMasterAccountLabel()
        {
            return ChangeMasterAccountLabel != null;
        }
        public bool ShouldSerializeChangeSiteLabel()
        {
            return ChangeSiteLabel != null;
        }
        public bool ShouldSerializeClusterRight()
        {
            return ClusterRight != null;
        }
        public bool ShouldSerializeDeviceControllerRight()
        {
            return DeviceControllerRight != null;
        }
        public bool ShouldSerializeReloadFirmwareRight()
        {
            return ReloadFirmwareRight != null;
        }
        /// <summary>
        /// The CsvImportRights value follows the same rule as the other enum members: it is written
        /// once set and omitted while null.
        /// </summary>
        public bool ShouldSerializeCSVImportRight()
        {
            return CSVImportRight != null;
        }
        public bool ShouldSerializeCustomizationRight()
        {
            return CustomizationRight != null;
        }
        public bool ShouldSerializeDoorExceptionRight()
        {
            return DoorExceptionRight != null;
        }
        public bool ShouldSerializeDoorOperationRight()
        {
            return DoorOperationRight != null;
        }
        public bool ShouldSerializeDeviceDoorRight()
        {
            return DeviceDoorRight != null;
        }
        public bool ShouldSerializeDoorRightUnlockSchedule()
        {
            return DoorRightUnlockSchedule != null;
        }
        public bool ShouldSerializeElevatorOperationRight()
        {
            return ElevatorOperationRight != null;
        }
        public bool ShouldSerializeHolidayRight()
        {
            return HolidayRight != null;
        }
        public bool ShouldSerializeInputOperationRight()
        {
            return InputOperationRight != null;
        }
        public bool ShouldSerializeDeviceInputRight()
        {
            return DeviceInputRight != null;
        }
        public bool ShouldSerializeDeviceOutputRight()
        {
            return DeviceOutputRight != null;
        }
        public bool ShouldSerializeDeviceRelayRight()
        {
            return DeviceRelayRight != null;
        }
        public bool ShouldSerializeDeviceSiteRight()
        {
            return DeviceSiteRight != null;
        }
        public bool ShouldSerializeEmailNotification()
        {
            return EmailNotification != null;
        }
        public bool ShouldSerializeGatewayRight()
        {
            return GatewayRight != null;
        }
        public bool ShouldSerializeGraphicRight()
        {
            return GraphicRight != null;
        }
        public bool ShouldSerializeLastTransactionRight()
        {
            return LastTransactionRight != null;
        }
        public bool ShouldSerializeOperatorRight()
        {
            return OperatorRight != null;
        }
        public bool ShouldSerializePanelComponentRight()
        {
            return PanelComponentRight != null;
        }
        public bool ShouldSerializePanelRight()
        {
            return PanelRight != null;
        }
        public bool ShouldSerializePrintBadgeRight()
        {
            return PrintBadgeRight != null;
        }
        public bool ShouldSerializeRelayOperationRight()
        {
            return RelayOperationRight != null;
        }
        public bool ShouldSerializeReportRight()
        {
            return ReportRight != null;
        }
        public bool ShouldSerializeScheduleRight()
        {
            return ScheduleRight != null;
        }
        public bool ShouldSerializeSwitchAccountRight()
        {
            return SwitchAccountRight != null;
        }
        public bool ShouldSerializeTenantListRight()
        {
            return TenantListRight != null;
        }
        public bool ShouldSerializeURLRight()
        {
            return URLRight != null;
        }
        public bool ShouldSerializeOperationIntegratedPanelMenu()
        {
            return OperationIntegratedPanelMenu != null;
        }
        public bool ShouldSerializeViewDoorAccessList()
        {
            return ViewDoorAccessList != null;
        }
        public bool ShouldSerializeVideoViewRight()
        {
            return VideoViewRight != null;
        }
        public bool ShouldSerializeWEBExportVideo()
        {
            return WEBExportVideo != null;
        }
        public bool ShouldSerializeWEBGraphic()
        {
            return WEBGraphic != null;
        }
        public bool ShouldSerializeWEBLiveVideo()
        {
            return WEBLiveVideo != null;
        }
        public bool ShouldSerializeWEBPlaybackVideo()
        {
            return WEBPlaybackVideo != null;
        }
        public bool ShouldSerializeWEBTools()
        {
            return WEBTools != null;
        }
        /// <summary>
        /// The AccessVideoRights member gets the same null check as the simple and extended rights
        /// beside it.
        /// </summary>
        public bool ShouldSerializeWEBVideo()
        {
            return WEBVideo != null;
        }
        /// <summary>
        /// The menu checks from here to ToolMenu each test one menu independently, and a parent
        /// menu's value does not affect whether a submenu is written.
        /// </summary>
        public bool ShouldSerializeConfigurationAccessLevelMenu()
        {
            return ConfigurationAccessLevelMenu != null;
        }
        public bool ShouldSerializeConfigurationHolidayMenu()
        {
            return ConfigurationHolidayMenu != null;
        }
        public bool ShouldSerializeConfigurationMenu()
        {
            return ConfigurationMenu != null;
        }
        public bool ShouldSerializeConfigurationScheduleMenu()
        {
            return ConfigurationScheduleMenu != null;
        }
        public bool ShouldSerializeConfigurationSiteMenu()
        {
            return ConfigurationSiteMenu != null;
        }
        public bool ShouldSerializeConfigurationTenantListMenu()
        {
            return ConfigurationTenantListMenu != null;
        }
        public bool ShouldSerializeConfigurationUserMenu()
        {
            return ConfigurationUserMenu != null;
        }
        public bool ShouldSerializeDockviewMenu()
        {
            return DockviewMenu != null;
        }
        public bool ShouldSerializeHardwareSetupMenu()
        {
            return HardwareSetupMenu != null;
        }
        public bool ShouldSerializeConfigurationOperatorMenu()
        {
            return ConfigurationOperatorMenu != null;
        }
        public bool ShouldSerializeOperationMenu()
        {
            return OperationMenu != null;
        }
        public bool ShouldSerializeOperationDoorElevatorMenu()
        {
            return OperationDoorElevatorMenu != null;
        }
        public bool ShouldSerializeOperationDoorMenu()
        {
            return OperationDoorMenu != null;
        }
        public bool ShouldSerializeOperationEventMenu()
        {
            return OperationEventMenu != null;
        }
        public bool ShouldSerializeOperationInputMenu()
        {
            return OperationInputMenu != null;
        }
        public bool ShouldSerializeOperationRelayMenu()
        {
            return OperationRelayMenu != null;
        }
        public bool ShouldSerializeOperationMapMenu()
        {
            return OperationMapMenu != null;
        }
        public bool ShouldSerializeOperationReportMenu()
        {
            return OperationReportMenu != null;
        }
        public bool ShouldSerializeOperationUserMenu()
        {
            return OperationUserMenu != null;
        }
        public bool ShouldSerializeOperationVideoMenu()
        {
            return OperationVideoMenu != null;
        }
        public bool ShouldSerializeOperationActionSchedulerMenu()
        {
            return OperationActionSchedulerMenu != null;
        }
        public bool ShouldSerializeToolMenu()
        {
            return ToolMenu != null;
        }
        public bool ShouldSerializeHardwareSetupCluster()
        {
            return HardwareSetupCluster != null;
        }
        public bool ShouldSerializeHardwareSetupDoor()
        {
            return HardwareSetupDoor != null;
        }
        public bool ShouldSerializeHardwareSetupInput()
        {
            return HardwareSetupInput != null;
        }
        public bool ShouldSerializeHardwareSetupRelay()
        {
            return HardwareSetupRelay != null;
        }
        public bool ShouldSerializeHardwareSetupSite()
        {
            return HardwareSetupSite != null;
        }
        /// <summary>
        /// A VisibilityRights value is written whatever it is, and only null removes the element.
        /// </summary>
        public bool ShouldSerializeHideBadging()
        {
            return HideBadging != null;
        }
        public bool ShouldSerializeHideCardFilter()
        {
            return HideCardFilter != null;
        }
        public bool ShouldSerializeHideCardValidation()
        {
            return HideCardValidation != null;
        }
        public bool ShouldSerializeHideCardType()
        {
            return HideCardType != null;
        }
        public bool ShouldSerializeHideComment()
        {
            return HideComment != null;
        }
        public bool ShouldSerializeHideMiscellaneous()
        {
            return HideMiscellaneous != null;
        }
        public bool ShouldSerializeHidePicture()
        {
            return HidePicture != null;
        }
        public bool ShouldSerializeHidePin()
        {
            return HidePin != null;
        }
        public bool ShouldSerializeHidePinContent()
        {
            return HidePinContent != null;
        }
        public bool ShouldSerializeHideSignature()
        {
            return HideSignature != null;
        }
        public bool ShouldSerializeHideSupervisor()
        {
            return HideSupervisor != null;
        }
        public bool ShouldSerializeHideThumbnail()
        {
            return HideThumbnail != null;
        }
        public bool ShouldSerializeHideUsage()
        {
            return HideUsage != null;
        }
        public bool ShouldSerializeHideViewAccess()
        {
            return HideViewAccess != null;
        }
        public bool ShouldSerializeHideViewLast()
        {
            return HideViewLast != null;
        }
        /// <summary>
        /// For example, PINLength = 4 writes &lt;PINLength&gt;4&lt;/PINLength&gt;, while null drops
        /// the element instead of writing an xsi:nil element.
        /// </summary>
        public bool ShouldSerializePINLength()
        {
            return PINLength != null;
        }
        public bool ShouldSerializeSignaturePenWidth()
        {
            return SignaturePenWidth != null;
        }
        /// <summary>
        /// This flag check, and the Enable…, Extended… and Show… checks after it, write false
        /// values and leave only null out.
        /// </summary>
        public bool ShouldSerializeExistCredential()
        {
            return ExistCredential != null;
        }
        public bool ShouldSerializeEnableDoorException()
        {
            return EnableDoorException != null;
        }
        public bool ShouldSerializeEnhanceSchedule()
        {
            return EnhanceSchedule != null;
        }
        public bool ShouldSerializeExtendedSchedule()
        {
            return ExtendedSchedule != null;
        }
        public bool ShouldSerializeMaxWEBMessages()
        {
            return MaxWEBMessages != null;
        }
        public bool ShouldSerializeWEBDefaultColor()
        {
            return WEBDefaultColor != null;
        }
        public bool ShouldSerializeWEBLogoVersion()
        {
            return WEBLogoVersion != null;
        }
        public bool ShouldSerializeEnableIntrusionUserLink()
        {
            return EnableIntrusionUserLink != null;
        }
        public bool ShouldSerializeExistElevator()
        {
            return ExistElevator != null;
        }
        public bool ShouldSerializeExistIntegratedPanel()
        {
            return ExistIntegratedPanel != null;
        }
        public bool ShouldSerializeShowIntegrationPackage()
        {
            return ShowIntegrationPackage != null;
        }
        public bool ShouldSerializeShowVideoPackage()
        {
            return ShowVideoPackage != null;
        }
        public bool ShouldSerializeSystemLoginMessage()
        {
            return SystemLoginMessage != null;
        }
        public bool ShouldSerializeTemplateID()
        {
            return TemplateID != null;
        }
        /// <summary>
        /// The SiteAssignationProperties wrapper is left out while null, like the other
        /// single-purpose enums.
        /// </summary>
        public bool ShouldSerializeSiteAssignationProperty()
        {
            return SiteAssignationProperty != null;
        }
        /// <summary>
        /// The numbered families get one method per slot, because XmlSerializer matches each
        /// ShouldSerialize method to a single named property, so no shared method can cover a range
        /// of slots.
        /// </summary>
        public bool ShouldSerializeCardNumber1()
        {
            return CardNumber1 != null;
        }
        public bool ShouldSerializeCardNumber2()
        {
            return CardNumber2 != null;
        }
        public bool ShouldSerializeCardNumber3()
        {
            return CardNumber3 != null;
        }
        public bool ShouldSerializeCardNumber4()
        {
            return CardNumber4 != null;
        }
        public bool ShouldSerializeCardNumber5()
        {
            return CardNumber5 != null;
        }
        /// <summary>
        /// These are the label checks 1 to 40. Each tests only its own slot, so setting
        /// LabelCardInfo3 alone writes only that one label.
        /// </summary>
        public bool ShouldSerializeLabelCardInfo1()
        {
            return LabelCardInfo1 != null;
        }
        public bool ShouldSerializeLabelCardInfo2()
        {
            return LabelCardInfo2 != null;
        }
        public bool ShouldSerializeLabelCardInfo3()
        {
            return LabelCardInfo3 != null;
        }
        public bool ShouldSerializeLabelCardInfo4()
        {
            return LabelCardInfo4 != null;
        }
        public bool ShouldSerializeLabelCardInfo5()
        {
            return LabelCardInfo5 != null;
        }
        public bool ShouldSerializeLabelCardInfo6()
        {
            return LabelCardInfo6 != null;
        }
        public bool ShouldSerializeLabelCardInfo7()
        {
            return LabelCardInfo7 != null;
        }
        public bool ShouldSerializeLabelCardInfo8()
        {
            return LabelCardInfo8 != null;
        }
        public bool ShouldSerializeLabelCardInfo9()
        {
            return LabelCardInfo9 != null;
        }
        public bool ShouldSerializeLabelCardInfo10()
        {
            return LabelCardInfo10 != null;
        }
        public bool ShouldSerializeLabelCardInfo11()
        {
            return LabelCardInfo11 != null;
        }
        public bool ShouldSerializeLabelCardInfo12()
        {
            return LabelCardInfo12 != null;
        }
        public bool ShouldSerializeLabelCardInfo13()
        {
            return LabelCardInfo13 != null;
        }
        public bool ShouldSerializeLabelCardInfo14()
        {
            return LabelCardInfo14 != null;
        }
        public bool ShouldSerializeLabelCardInfo15()
        {
            return LabelCardInfo15 != null;
        }
        public bool ShouldSerializeLabelCardInfo16()
        {
            return LabelCardInfo16 != null;
        }
        public bool ShouldSerializeLabelCardInfo17()
        {
            return LabelCardInfo17 != null;
        }
        public bool ShouldSerializeLabelCardInfo18()
        {
            return LabelCardInfo18 != null;
        }
        public bool ShouldSerializeLabelCardInfo19()
        {
            return LabelCardInfo19 != null;
        }
        public bool ShouldSerializeLabelCardInfo20()
        {
            return LabelCardInfo20 != null;
        }
        public bool ShouldSerializeLabelCardInfo21()
        {
            return LabelCardInfo21 != null;
        }
        public bool ShouldSerializeLabelCardInfo22()
        {
            return LabelCardInfo22 != null;
        }
        public bool ShouldSerializeLabelCardInfo23()
        {
            return LabelCardInfo23 != null;
        }
        public bool ShouldSerializeLabelCardInfo24()
        {
            return LabelCardInfo24 != null;
        }
        public bool ShouldSerializeLabelCardInfo25()
        {
            return LabelCardInfo25 != null;
        }
        public bool ShouldSerializeLabelCardInfo26()
        {
            return LabelCardInfo26 != null;
        }
        public bool ShouldSerializeLabelCardInfo27()
        {
            return LabelCardInfo27 != null;
        }
        public bool ShouldSerializeLabelCardInfo28()
        {
            return LabelCardInfo28 != null;
        }
        public bool ShouldSerializeLabelCardInfo29()
        {
            return LabelCardInfo29 != null;
        }
        public bool ShouldSerializeLabelCardInfo30()
        {
            return LabelCardInfo30 != null;
        }
        public bool ShouldSerializeLabelCardInfo31()
        {
            return LabelCardInfo31 != null;
        }
        public bool ShouldSerializeLabelCardInfo32()
        {
            return LabelCardInfo32 != null;
        }
        public bool ShouldSerializeLabelCardInfo33()
        {
            return LabelCardInfo33 != null;
        }
        public bool ShouldSerializeLabelCardInfo34()
        {
            return LabelCardInfo34 != null;
        }
        public bool ShouldSerializeLabelCardInfo35()
        {
            return LabelCardInfo35 != null;
        }
        public bool ShouldSerializeLabelCardInfo36()
        {
            return LabelCardInfo36 != null;
        }
        public bool ShouldSerializeLabelCardInfo37()
        {
            return LabelCardInfo37 != null;
        }
        public bool ShouldSerializeLabelCardInfo38()
        {
            return LabelCardInfo38 != null;
        }
        public bool ShouldSerializeLabelCardInfo39()
        {
            return LabelCardInfo39 != null;
        }
        /// <summary>
        /// This closes the forty label checks. A new slot needs its own method here as well as its
        /// property.
        /// </summary>
        public bool ShouldSerializeLabelCardInfo40()
        {
            return LabelCardInfo40 != null;
        }
        /// <summary>
        /// These are the type checks for the forty slots. A slot whose type is null is left out
        /// even if its label is set, because the two are tested separately.
        /// </summary>
        public bool ShouldSerializeCardInfoType1()
        {
            return CardInfoType1 != null;
        }
        public bool ShouldSerializeCardInfoType2()
        {
            return CardInfoType2 != null;
        }
        public bool ShouldSerializeCardInfoType3()
        {
            return CardInfoType3 != null;
        }
        public bool ShouldSerializeCardInfoType4()
        {
            return CardInfoType4 != null;
        }
        public bool ShouldSerializeCardInfoType5()
        {
            return CardInfoType5 != null;
        }
        public bool ShouldSerializeCardInfoType6()
        {
            return CardInfoType6 != null;
        }
        public bool ShouldSerializeCardInfoType7()
        {
            return CardInfoType7 != null;
        }
        public bool ShouldSerializeCardInfoType8()
        {
            return CardInfoType8 != null;
        }
        public bool ShouldSerializeCardInfoType9()
        {
            return CardInfoType9 != null;
        }
        public bool ShouldSerializeCardInfoType10()
        {
            return CardInfoType10 != null;
        }
        public bool ShouldSerializeCardInfoType11()
        {
            return CardInfoType11 != null;
        }
        public bool ShouldSerializeCardInfoType12()
        {
            return CardInfoType12 != null;
        }
        public bool ShouldSerializeCardInfoType13()
        {
            return CardInfoType13 != null;
        }
        public bool ShouldSerializeCardInfoType14()
        {
            return CardInfoType14 != null;
        }
        public bool ShouldSerializeCardInfoType15()
        {
            return CardInfoType15 != null;
        }
        public bool ShouldSerializeCardInfoType16()
        {
            return CardInfoType16 != null;
        }
        public bool ShouldSerializeCardInfoType17()
        {
            return CardInfoType17 != null;
        }
        public bool ShouldSerializeCardInfoType18()
        {
            return CardInfoType18 != null;
        }
        public bool ShouldSerializeCardInfoType19()
        {
            return CardInfoType19 != null;
        }
        public bool ShouldSerializeCardInfoType20()
        {
            return CardInfoType20 != null;
        }
        public bool ShouldSerializeCardInfoType21()
        {
            return CardInfoType21 != null;
        }
        public bool ShouldSerializeCardInfoType22()
        {
            return CardInfoType22 != null;
        }
        public bool ShouldSerializeCardInfoType23()
        {
            return CardInfoType23 != null;
        }
        public bool ShouldSerializeCardInfoType24()
        {
            return CardInfoType24 != null;
        }
        public bool ShouldSerializeCardInfoType25()
        {
            return CardInfoType25 != null;
        }
        public bool ShouldSerializeCardInfoType26()
        {
            return CardInfoType26 != null;
        }
        public bool ShouldSerializeCardInfoType27()
        {
            return CardInfoType27 != null;
        }
        public bool ShouldSerializeCardInfoType28()
        {
            return CardInfoType28 != null;
        }
        public bool ShouldSerializeCardInfoType29()
        {
            return CardInfoType29 != null;
        }
        public bool ShouldSerializeCardInfoType30()
        {
            return CardInfoType30 != null;
        }
        public bool ShouldSerializeCardInfoType31()
        {
            return CardInfoType31 != null;
        }
        public bool ShouldSerializeCardInfoType32()
        {
            return CardInfoType32 != null;
        }
        public bool ShouldSerializeCardInfoType33()
        {
            return CardInfoType33 != null;
        }
        public bool ShouldSerializeCardInfoType34()
        {
            return CardInfoType34 != null;
        }
        public bool ShouldSerializeCardInfoType35()
        {
            return CardInfoType35 != null;
        }
        public bool ShouldSerializeCardInfoType36()
        {
            return CardInfoType36 != null;
        }
        public bool ShouldSerializeCardInfoType37()
        {
            return CardInfoType37 != null;
        }
        public bool ShouldSerializeCardInfoType38()
        {
            return CardInfoType38 != null;
        }
        public bool ShouldSerializeCardInfoType39()
        {
            return CardInfoType39 != null;
        }
        /// <summary>
        /// This is the last type check and matches slot 40 of the labels.
        /// </summary>
        public bool ShouldSerializeCardInfoType40()
        {
            return CardInfoType40 != null;
        }
        /// <summary>
        /// The mandatory markers are strings, so an empty marker is still written and only null is
        /// skipped.
        /// </summary>
        public bool ShouldSerializeMandatoryCardInfo1()
        {
            return MandatoryCardInfo1 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo2()
        {
            return MandatoryCardInfo2 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo3()
        {
            return MandatoryCardInfo3 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo4()
        {
            return MandatoryCardInfo4 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo5()
        {
            return MandatoryCardInfo5 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo6()
        {
            return MandatoryCardInfo6 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo7()
        {
            return MandatoryCardInfo7 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo8()
        {
            return MandatoryCardInfo8 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo9()
        {
            return MandatoryCardInfo9 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo10()
        {
            return MandatoryCardInfo10 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo11()
        {
            return MandatoryCardInfo11 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo12()
        {
            return MandatoryCardInfo12 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo13()
        {
            return MandatoryCardInfo13 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo14()
        {
            return MandatoryCardInfo14 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo15()
        {
            return MandatoryCardInfo15 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo16()
        {
            return MandatoryCardInfo16 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo17()
        {
            return MandatoryCardInfo17 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo18()
        {
            return MandatoryCardInfo18 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo19()
        {
            return MandatoryCardInfo19 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo20()
        {
            return MandatoryCardInfo20 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo21()
        {
            return MandatoryCardInfo21 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo22()
        {
            return MandatoryCardInfo22 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo23()
        {
            return MandatoryCardInfo23 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo24()
        {
            return MandatoryCardInfo24 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo25()
        {
            return MandatoryCardInfo25 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo26()
        {
            return MandatoryCardInfo26 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo27()
        {
            return MandatoryCardInfo27 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo28()
        {
            return MandatoryCardInfo28 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo29()
        {
            return MandatoryCardInfo29 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo30()
        {
            return MandatoryCardInfo30 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo31()
        {
            return MandatoryCardInfo31 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo32()
        {
            return MandatoryCardInfo32 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo33()
        {
            return MandatoryCardInfo33 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo34()
        {
            return MandatoryCardInfo34 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo35()
        {
            return MandatoryCardInfo35 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo36()
        {
            return MandatoryCardInfo36 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo37()
        {
            return MandatoryCardInfo37 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo38()
        {
            return MandatoryCardInfo38 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo39()
        {
            return MandatoryCardInfo39 != null;
        }
        public bool ShouldSerializeMandatoryCardInfo40()
        {
            return MandatoryCardInfo40 != null;
        }
        /// <summary>
        /// These are the five mandatory card number checks, which follow the same string rule.
        /// </summary>
        public bool ShouldSerializeMandatoryCardNumber1()
        {
            return MandatoryCardNumber1 != null;
        }
        public bool ShouldSerializeMandatoryCardNumber2()
        {
            return MandatoryCardNumber2 != null;
        }
        public bool ShouldSerializeMandatoryCardNumber3()
        {
            return MandatoryCardNumber3 != null;
        }
        public bool ShouldSerializeMandatoryCardNumber4()
        {
            return MandatoryCardNumber4 != null;
        }
        public bool ShouldSerializeMandatoryCardNumber5()
        {
            return MandatoryCardNumber5 != null;
        }
        /// <summary>
        /// These are the visibility checks for slots 1 to 40. A VisibilityRights value is written
        /// once it is set.
        /// </summary>
        public bool ShouldSerializeHideCardInfo1()
        {
            return HideCardInfo1 != null;
        }
        public bool ShouldSerializeHideCardInfo2()
        {
            return HideCardInfo2 != null;
        }
        public bool ShouldSerializeHideCardInfo3()
        {
            return HideCardInfo3 != null;
        }
        public bool ShouldSerializeHideCardInfo4()
        {
            return HideCardInfo4 != null;
        }
        public bool ShouldSerializeHideCardInfo5()
        {
            return HideCardInfo5 != null;
        }
        public bool ShouldSerializeHideCardInfo6()
        {
            return HideCardInfo6 != null;
        }
        public bool ShouldSerializeHideCardInfo7()
        {
            return HideCardInfo7 != null;
        }
        public bool ShouldSerializeHideCardInfo8()
        {
            return HideCardInfo8 != null;
        }
        public bool ShouldSerializeHideCardInfo9()
        {
            return HideCardInfo9 != null;
        }
        public bool ShouldSerializeHideCardInfo10()
        {
            return HideCardInfo10 != null;
        }
        public bool ShouldSerializeHideCardInfo11()
        {
            return HideCardInfo11 != null;
        }
        public bool ShouldSerializeHideCardInfo12()
        {
            return HideCardInfo12 != null;
        }
        public bool ShouldSerializeHideCardInfo13()
        {
            return HideCardInfo13 != null;
        }
        public bool ShouldSerializeHideCardInfo14()
        {
            return HideCardInfo14 != null;
        }
        public bool ShouldSerializeHideCardInfo15()
        {
            return HideCardInfo15 != null;
        }
        public bool ShouldSerializeHideCardInfo16()
        {
            return HideCardInfo16 != null;
        }
        public bool ShouldSerializeHideCardInfo17()
        {
            return HideCardInfo17 != null;
        }
        public bool ShouldSerializeHideCardInfo18()
        {
            return HideCardInfo18 != null;
        }
        public bool ShouldSerializeHideCardInfo19()
        {
            return HideCardInfo19 != null;
        }
        public bool ShouldSerializeHideCardInfo20()
        {
            return HideCardInfo20 != null;
        }
        public bool ShouldSerializeHideCardInfo21()
        {
            return HideCardInfo21 != null;
        }
        public bool ShouldSerializeHideCardInfo22()
        {
            return HideCardInfo22 != null;
        }
        public bool ShouldSerializeHideCardInfo23()
        {
            return HideCardInfo23 != null;
        }
        public bool ShouldSerializeHideCardInfo24()
        {
            return HideCardInfo24 != null;
        }
        public bool ShouldSerializeHideCardInfo25()
        {
            return HideCardInfo25 != null;
        }
        public bool ShouldSerializeHideCardInfo26()
        {
            return HideCardInfo26 != null;
        }
        public bool ShouldSerializeHideCardInfo27()
        {
            return HideCardInfo27 != null;
        }
        public bool ShouldSerializeHideCardInfo28()
        {
            return HideCardInfo28 != null;
        }
        public bool ShouldSerializeHideCardInfo29()
        {
            return HideCardInfo29 != null;
        }
        public bool ShouldSerializeHideCardInfo30()
        {
            return HideCardInfo30 != null;
        }
        public bool ShouldSerializeHideCardInfo31()
        {
            return HideCardInfo31 != null;
        }
        public bool ShouldSerializeHideCardInfo32()
        {
            return HideCardInfo32 != null;
        }
        public bool ShouldSerializeHideCardInfo33()
        {
            return HideCardInfo33 != null;
        }
        public bool ShouldSerializeHideCardInfo34()
        {
            return HideCardInfo34 != null;
        }
        public bool ShouldSerializeHideCardInfo35()
        {
            return HideCardInfo35 != null;
        }
        public bool ShouldSerializeHideCardInfo36()
        {
            return HideCardInfo36 != null;
        }
        public bool ShouldSerializeHideCardInfo37()
        {
            return HideCardInfo37 != null;
        }
        public bool ShouldSerializeHideCardInfo38()
        {
            return HideCardInfo38 != null;
        }
        public bool ShouldSerializeHideCardInfo39()
        {
            return HideCardInfo39 != null;
        }
        /// <summary>
        /// This is the last slot visibility check, which completes the four forty-slot families.
        /// </summary>
        public bool ShouldSerializeHideCardInfo40()
        {
            return HideCardInfo40 != null;
        }
        /// <summary>
        /// These are the account slot checks, twenty of them, one per AccountInfo property.
        /// </summary>
        public bool ShouldSerializeAccountInfo1()
        {
            return AccountInfo1 != null;
        }
        public bool ShouldSerializeAccountInfo2()
        {
            return AccountInfo2 != null;
        }
        public bool ShouldSerializeAccountInfo3()
        {
            return AccountInfo3 != null;
        }
        public bool ShouldSerializeAccountInfo4()
        {
            return AccountInfo4 != null;
        }
        public bool ShouldSerializeAccountInfo5()
        {
            return AccountInfo5 != null;
        }
        public bool ShouldSerializeAccountInfo6()
        {
            return AccountInfo6 != null;
        }
        public bool ShouldSerializeAccountInfo7()
        {
            return AccountInfo7 != null;
        }
        public bool ShouldSerializeAccountInfo8()
        {
            return AccountInfo8 != null;
        }
        public bool ShouldSerializeAccountInfo9()
        {
            return AccountInfo9 != null;
        }
        public bool ShouldSerializeAccountInfo10()
        {
            return AccountInfo10 != null;
        }
        public bool ShouldSerializeAccountInfo11()
        {
            return AccountInfo11 != null;
        }
        public bool ShouldSerializeAccountInfo12()
        {
            return AccountInfo12 != null;
        }
        public bool ShouldSerializeAccountInfo13()
        {
            return AccountInfo13 != null;
        }
        public bool ShouldSerializeAccountInfo14()
        {
            return AccountInfo14 != null;
        }
        public bool ShouldSerializeAccountInfo15()
        {
            return AccountInfo15 != null;
        }
        public bool ShouldSerializeAccountInfo16()
        {
            return AccountInfo16 != null;
        }
        public bool ShouldSerializeAccountInfo17()
        {
            return AccountInfo17 != null;
        }
        public bool ShouldSerializeAccountInfo18()
        {
            return AccountInfo18 != null;
        }
        public bool ShouldSerializeAccountInfo19()
        {
            return AccountInfo19 != null;
        }
        public bool ShouldSerializeAccountInfo20()
        {
            return AccountInfo20 != null;
        }
        /// <summary>
        /// These are the cluster slot checks. Each of the twenty is tested on its own.
        /// </summary>
        public bool ShouldSerializeClusterInfo1()
        {
            return ClusterInfo1 != null;
        }
        public bool ShouldSerializeClusterInfo2()
        {
            return ClusterInfo2 != null;
        }
        public bool ShouldSerializeClusterInfo3()
        {
            return ClusterInfo3 != null;
        }
        public bool ShouldSerializeClusterInfo4()
        {
            return ClusterInfo4 != null;
        }
        public bool ShouldSerializeClusterInfo5()
        {
            return ClusterInfo5 != null;
        }
        public bool ShouldSerializeClusterInfo6()
        {
            return ClusterInfo6 != null;
        }
        public bool ShouldSerializeClusterInfo7()
        {
            return ClusterInfo7 != null;
        }
        public bool ShouldSerializeClusterInfo8()
        {
            return ClusterInfo8 != null;
        }
        public bool ShouldSerializeClusterInfo9()
        {
            return ClusterInfo9 != null;
        }
        public bool ShouldSerializeClusterInfo10()
        {
            return ClusterInfo10 != null;
        }
        public bool ShouldSerializeClusterInfo11()
        {
            return ClusterInfo11 != null;
        }
        public bool ShouldSerializeClusterInfo12()
        {
            return ClusterInfo12 != null;
        }
        public bool ShouldSerializeClusterInfo13()
        {
            return ClusterInfo13 != null;
        }
        public bool ShouldSerializeClusterInfo14()
        {
            return ClusterInfo14 != null;
        }
        public bool ShouldSerializeClusterInfo15()
        {
            return ClusterInfo15 != null;
        }
        public bool ShouldSerializeClusterInfo16()
        {
            return ClusterInfo16 != null;
        }
        public bool ShouldSerializeClusterInfo17()
        {
            return ClusterInfo17 != null;
        }
        public bool ShouldSerializeClusterInfo18()
        {
            return ClusterInfo18 != null;
        }
        public bool ShouldSerializeClusterInfo19()
        {
            return ClusterInfo19 != null;
        }
        public bool ShouldSerializeClusterInfo20()
        {
            return ClusterInfo20 != null;
        }
        /// <summary>
        /// These are the site slot checks, which complete the three twenty-slot families.
        /// </summary>
        public bool ShouldSerializeSiteInfo1()
        {
            return SiteInfo1 != null;
        }
        public bool ShouldSerializeSiteInfo2()
        {
            return SiteInfo2 != null;
        }
        public bool ShouldSerializeSiteInfo3()
        {
            return SiteInfo3 != null;
        }
        public bool ShouldSerializeSiteInfo4()
        {
            return SiteInfo4 != null;
        }
        public bool ShouldSerializeSiteInfo5()
        {
            return SiteInfo5 != null;
        }
        public bool ShouldSerializeSiteInfo6()
        {
            return SiteInfo6 != null;
        }
        public bool ShouldSerializeSiteInfo7()
        {
            return SiteInfo7 != null;
        }
        public bool ShouldSerializeSiteInfo8()
        {
            return SiteInfo8 != null;
        }
        public bool ShouldSerializeSiteInfo9()
        {
            return SiteInfo9 != null;
        }
        public bool ShouldSerializeSiteInfo10()
        {
            return SiteInfo10 != null;
        }
        public bool ShouldSerializeSiteInfo11()
        {
            return SiteInfo11 != null;
        }
        public bool ShouldSerializeSiteInfo12()
        {
            return SiteInfo12 != null;
        }
        public bool ShouldSerializeSiteInfo13()
        {
            return SiteInfo13 != null;
        }
        public bool ShouldSerializeSiteInfo14()
        {
            return SiteInfo14 != null;
        }
        public bool ShouldSerializeSiteInfo15()
        {
            return SiteInfo15 != null;
        }
        public bool ShouldSerializeSiteInfo16()
        {
            return SiteInfo16 != null;
        }
        public bool ShouldSerializeSiteInfo17()
        {
            return SiteInfo17 != null;
        }
        public bool ShouldSerializeSiteInfo18()
        {
            return SiteInfo18 != null;
        }
        public bool ShouldSerializeSiteInfo19()
        {
            return SiteInfo19 != null;
        }
        public bool ShouldSerializeSiteInfo20()
        {
            return SiteInfo20 != null;
        }
        /// <summary>
        /// The flag checks for AllowKTLite and BypassREXMessageScheduleActivated come before the
        /// last group of rights checks.
        /// </summary>
        public bool ShouldSerializeAllowKTLite()
        {
            return AllowKTLite != null;
        }
        public bool ShouldSerializeBypassREXMessageScheduleActivated()
        {
            return BypassREXMessageScheduleActivated != null;
        }
        /// <summary>
        /// These are the checks for the three extended rights declared after the numbered families.
        /// </summary>
        public bool ShouldSerializeDeviceAssociationRight()
        {
            return DeviceAssociationRight != null;
        }
        public bool ShouldSerializeReportTemplateRight()
        {
            return ReportTemplateRight != null;
        }
        public bool ShouldSerializeCommissioningRight()
        {
            return CommissioningRight != null;
        }
        public bool ShouldSerializeControllerOperationRight()
        {
            return ControllerOperationRight != null;
        }
        public bool ShouldSerializeOutputOperationRight()
        {
            return OutputOperationRight != null;
        }
        /// <summary>
        /// This is named after the property Id, not the element ID. For example, Id = 7 writes
        /// &lt;ID&gt;7&lt;/ID&gt;, while null leaves the element out.
        /// </summary>
        public bool ShouldSerializeId()
        {
            return Id != null;
        }
        /// <summary>
        /// These are the checks for GoPassRight, HideEmail and HIDMobileAccessRight, following the
        /// same null rule as the earlier rights and visibility members.
        /// </summary>
        public bool ShouldSerializeGoPassRight()
        {
            return GoPassRight != null;
        }
        public bool ShouldSerializeHideEmail()
        {
            return HideEmail != null;
        }
        public bool ShouldSerializeHIDMobileAccessRight()
        {
            return HIDMobileAccessRight != null;
        }
        /// <summary>
        /// IsSaltoConfigured is written whenever it is set, including when its value is false, and
        /// is left out only while null.
        /// </summary>
        public bool ShouldSerializeIsSaltoConfigured()
        {
            return IsSaltoConfigured != null;
        }
    }
}
