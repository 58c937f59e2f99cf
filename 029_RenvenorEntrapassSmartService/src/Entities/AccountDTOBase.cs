/*
 * Maps an account's settings, rights and menu flags onto XML elements for XmlSerializer, on top of
 * whatever AccountDTOFieldsBase adds. Every mapped property names its element explicitly and
 * without a namespace, so the C# name can change while the XML name cannot. Nearly every value
 * stays a raw string, including flags, counts, versions and dates, and callers must interpret it;
 * only EnrollmentCount and TimeOutDelay are parsed to int. The class is abstract, so a concrete
 * subclass such as AccountSettingsDTO supplies the root element. SdKey turns SessionKey into a
 * Guid whenever it is read.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Entities
{
    /// <summary>
    /// Being abstract, it cannot be created by XmlSerializer itself and is only read or written
    /// through a subclass. The serializer handles the inherited AccountDTOFieldsBase members
    /// together with the ones declared here.
    /// </summary>
    public abstract class AccountDTOBase : AccountDTOFieldsBase
    {
        /// <summary>
        /// No element sets Order, so reading matches child elements by name rather than by
        /// position. A string property left null is omitted from the output rather than written as
        /// an empty element.
        /// </summary>
        [XmlElement(ElementName = "AccountID", Form = XmlSchemaForm.Unqualified)]
        public string AccountId { get; set; }

        [XmlElement(ElementName = "ActivateBadge", Form = XmlSchemaForm.Unqualified)]
        public string ActivateBadge { get; set; }

        [XmlElement(ElementName = "AllowChangeMessageView", Form = XmlSchemaForm.Unqualified)]
        public string AllowChangeMessageView { get; set; }

        /// <summary>
        /// The XML element is AllowKTLite but the property is AreKTLitesAllowed. Only ElementName
        /// ties the two together, so renaming the property is harmless, while editing the string
        /// breaks reading and writing of that value.
        /// </summary>
        [XmlElement(ElementName = "AllowKTLite", Form = XmlSchemaForm.Unqualified)]
        public string AreKTLitesAllowed { get; set; }

        [XmlElement(ElementName = "BillingType", Form = XmlSchemaForm.Unqualified)]
        public string BillingType { get; set; }

        /// <summary>
        /// The value is kept as text like the other flags here, so any true/false or on/off meaning
        /// is left to the code that reads it.
        /// </summary>
        [XmlElement(ElementName = "BypassREXMessageScheduleActivated", Form = XmlSchemaForm.Unqualified)]
        public string BypassREXMessageScheduleActivated { get; set; }

        [XmlElement(ElementName = "ChangeAccountLabel", Form = XmlSchemaForm.Unqualified)]
        public string ChangeAccountLabel { get; set; }

        [XmlElement(ElementName = "ChangeCardLabel", Form = XmlSchemaForm.Unqualified)]
        public string ChangeCardLabel { get; set; }

        [XmlElement(ElementName = "ChangeClusterLabel", Form = XmlSchemaForm.Unqualified)]
        public string ChangeClusterLabel { get; set; }

        [XmlElement(ElementName = "ChangeMasterAccountLabel", Form = XmlSchemaForm.Unqualified)]
        public string ChangeMasterAccountLabel { get; set; }

        [XmlElement(ElementName = "ChangeSiteLabel", Form = XmlSchemaForm.Unqualified)]
        public string ChangeSiteLabel { get; set; }

        /// <summary>
        /// The connection and system identity values below arrive as plain strings and are stored
        /// exactly as received.
        /// </summary>
        [XmlElement(ElementName = "ConnectionName", Form = XmlSchemaForm.Unqualified)]
        public string ConnectionName { get; set; }

        /// <summary>
        /// The property is spelled Defaultbadging but the element is DefaultBadging. Element
        /// matching is case-sensitive, so the ElementName casing must stay exactly as written.
        /// </summary>
        [XmlElement(ElementName = "DefaultBadging", Form = XmlSchemaForm.Unqualified)]
        public string Defaultbadging { get; set; }

        [XmlElement(ElementName = "DefaultCardFilter", Form = XmlSchemaForm.Unqualified)]
        public string Defaultcardfilter { get; set; }

        [XmlElement(ElementName = "DefaultCardType", Form = XmlSchemaForm.Unqualified)]
        public string Defaultcardtype { get; set; }

        [XmlElement(ElementName = "DefaultMessageFilter", Form = XmlSchemaForm.Unqualified)]
        public string Defaultmessagefilter { get; set; }

        /// <summary>
        /// The XML element EnableDoorException fills the property named EnableDoorAccess. Code that
        /// searches by property name will not find the element name.
        /// </summary>
        [XmlElement(ElementName = "EnableDoorException", Form = XmlSchemaForm.Unqualified)]
        public string EnableDoorAccess { get; set; }

        [XmlElement(ElementName = "EnableIntrusionUserLink", Form = XmlSchemaForm.Unqualified)]
        public string EnableIntrusionUserLink { get; set; }

        [XmlElement(ElementName = "EnhanceSchedule", Form = XmlSchemaForm.Unqualified)]
        public string Enhanceschedule { get; set; }

        [XmlElement(ElementName = "ExistCredential", Form = XmlSchemaForm.Unqualified)]
        public string ExistCredential { get; set; }

        [XmlElement(ElementName = "ExistElevator", Form = XmlSchemaForm.Unqualified)]
        public string ExistElevator { get; set; }

        [XmlElement(ElementName = "ExistIntegratedPanel", Form = XmlSchemaForm.Unqualified)]
        public string ExistIntegratedPanel { get; set; }

        [XmlElement(ElementName = "EmailNotification", Form = XmlSchemaForm.Unqualified)]
        public string EmailNotification { get; set; }

        /// <summary>
        /// This is parsed as int. If the element is absent the value stays 0, but an empty or
        /// non-numeric element makes XmlSerializer fail the whole deserialization instead of
        /// skipping this one field.
        /// </summary>
        [XmlElement(ElementName = "EnrollmentCount", Form = XmlSchemaForm.Unqualified)]
        public int EnrollmentCount { get; set; }

        [XmlElement(ElementName = "ExtendedSchedule", Form = XmlSchemaForm.Unqualified)]
        public string ExtendedSchedule { get; set; }

        /// <summary>
        /// The element name begins in lower case, isLoged, and must be matched exactly, spelling
        /// included. The property only changes the first letter.
        /// </summary>
        [XmlElement(ElementName = "isLoged", Form = XmlSchemaForm.Unqualified)]
        public string IsLoged { get; set; }

        [XmlElement(ElementName = "FilterID", Form = XmlSchemaForm.Unqualified)]
        public string FilterID { get; set; }

        [XmlElement(ElementName = "FirstLanguageLabel", Form = XmlSchemaForm.Unqualified)]
        public string Firstlanguagelabel { get; set; }

        /// <summary>
        /// The element name has an underscore, Filter_Name, which the property drops. FilterID just
        /// above is a separate element.
        /// </summary>
        [XmlElement(ElementName = "Filter_Name", Form = XmlSchemaForm.Unqualified)]
        public string FilterName { get; set; }

        /// <summary>
        /// This reads from the element Hattrix. Despite the Is prefix the value stays a string, and
        /// nothing here converts it to a boolean.
        /// </summary>
        [XmlElement(ElementName = "Hattrix", Form = XmlSchemaForm.Unqualified)]
        public string IsHattrix { get; set; }

        /// <summary>
        /// ID is a separate element from AccountID near the top of the class. The two are filled
        /// independently, and nothing here keeps them equal.
        /// </summary>
        [XmlElement(ElementName = "ID", Form = XmlSchemaForm.Unqualified)]
        public string Id { get; set; }

        [XmlElement(ElementName = "LanguageCode", Form = XmlSchemaForm.Unqualified)]
        public string Languagecode { get; set; }

        [XmlElement(ElementName = "LastLogin", Form = XmlSchemaForm.Unqualified)]
        public string LastLogin { get; set; }

        [XmlElement(ElementName = "MandatoryCardFilter", Form = XmlSchemaForm.Unqualified)]
        public string Mandatorycardfilter { get; set; }

        [XmlElement(ElementName = "MandatoryCardType", Form = XmlSchemaForm.Unqualified)]
        public string Mandatorycardtype { get; set; }

        /// <summary>
        /// The master account is identified only by this string. No link to AccountId or Id is
        /// checked or enforced here.
        /// </summary>
        [XmlElement(ElementName = "MasterAccountID", Form = XmlSchemaForm.Unqualified)]
        public string MasterAccountID { get; set; }

        /// <summary>
        /// Length limits such as MaxNameChar and Pinlength are text, so callers must parse them
        /// before using them as numbers.
        /// </summary>
        [XmlElement(ElementName = "MaxNameChar", Form = XmlSchemaForm.Unqualified)]
        public string MaxNameChar { get; set; }

        [XmlElement(ElementName = "MaxWEBMessages", Form = XmlSchemaForm.Unqualified)]
        public string Maxwebmessages { get; set; }

        [XmlElement(ElementName = "OperatorEmail", Form = XmlSchemaForm.Unqualified)]
        public string OperatorEmail { get; set; }

        [XmlElement(ElementName = "OperatorID", Form = XmlSchemaForm.Unqualified)]
        public string OperatorId { get; set; }

        [XmlElement(ElementName = "OperatorName", Form = XmlSchemaForm.Unqualified)]
        public string OperatorName { get; set; }

        [XmlElement(ElementName = "PINLength", Form = XmlSchemaForm.Unqualified)]
        public string Pinlength { get; set; }

        /// <summary>
        /// Gets or sets the Badgecanberequested.
        /// </summary>
        /// <value>The Badgecanberequested.</value>
        [XmlElement(ElementName = "RequestBadge", Form = XmlSchemaForm.Unqualified)]
        public string Badgecanberequested { get; set; }

        /// <summary>
        /// The reset-password flag is stored as received. The meaning of its values is not fixed by
        /// this class.
        /// </summary>
        [XmlElement(ElementName = "ResetPassword", Form = XmlSchemaForm.Unqualified)]
        public string Resetpassword { get; set; }

        [XmlElement(ElementName = "SecondLanguageLabel", Form = XmlSchemaForm.Unqualified)]
        public string Secondlanguagelabel { get; set; }

        [XmlElement(ElementName = "SecurityLevelID", Form = XmlSchemaForm.Unqualified)]
        public string SecurityLevelID { get; set; }

        [XmlElement(ElementName = "SecurityLevelName", Form = XmlSchemaForm.Unqualified)]
        public string SecurityLevelName { get; set; }

        /// <summary>
        /// ServerVersion, SmartlinkVersion and SmartServiceVersion are three separate version
        /// strings. None of them is compared or parsed here.
        /// </summary>
        [XmlElement(ElementName = "ServerVersion", Form = XmlSchemaForm.Unqualified)]
        public string ServerVersion { get; set; }

        /// <summary>
        /// SessionKey is the source text for SdKey. SdKey keeps no cached copy, so each read of
        /// SdKey parses whatever this property holds at that moment.
        /// </summary>
        [XmlElement(ElementName = "SessionKey", Form = XmlSchemaForm.Unqualified)]
        public string SessionKey { get; set; }

        [XmlElement(ElementName = "SignaturePenWidth", Form = XmlSchemaForm.Unqualified)]
        public string Signaturepenwidth { get; set; }

        /// <summary>
        /// The field starts as Disable, so an account whose XML omits SiteAssignationProperty still
        /// reads Disable. An untouched instance also writes the element with Disable rather than
        /// leaving it out. A present but empty element replaces the default with an empty string.
        /// </summary>
        private string _siteAssignationProperty = "Disable";
        [XmlElement(ElementName = "SiteAssignationProperty", Form = XmlSchemaForm.Unqualified)]
        public string SiteAssignationProperty
        {
            // This getter and setter pass values straight through. The only difference from the
            // auto-properties is the default value on the backing field.
            get { return _siteAssignationProperty; }
            set { _siteAssignationProperty = value; }
        }

        [XmlElement(ElementName = "SmartlinkVersion", Form = XmlSchemaForm.Unqualified)]
        public string SmartlinkVersion { get; set; }

        [XmlElement(ElementName = "SmartServiceVersion", Form = XmlSchemaForm.Unqualified)]
        public string SmartServiceVersion { get; set; }

        [XmlElement(ElementName = "State", Form = XmlSchemaForm.Unqualified)]
        public string State { get; set; }

        /// <summary>
        /// The refresh interval is kept as text. No unit or range is applied here, unlike
        /// TimeOutDelay, which is parsed as an int.
        /// </summary>
        [XmlElement(ElementName = "StatesRefreshInterval", Form = XmlSchemaForm.Unqualified)]
        public string StatesRefreshInterval { get; set; }

        [XmlElement(ElementName = "SystemID", Form = XmlSchemaForm.Unqualified)]
        public string Systemid { get; set; }

        [XmlElement(ElementName = "SystemName", Form = XmlSchemaForm.Unqualified)]
        public string SystemName { get; set; }

        /// <summary>
        /// SdKey has no setter and no XmlElement, so XmlSerializer neither reads nor writes it. It
        /// exists only for code that needs the session key as a Guid.
        /// </summary>
        public Guid SdKey
        {
            // Each read builds a new Guid with the Guid(string) constructor. A null SessionKey
            // throws ArgumentNullException, and text that is not a Guid throws FormatException.
            // Accepted forms include 32 hex digits, with or without hyphens, braces or
            // parentheses.
            get { return new Guid(SessionKey); }
        }

        /// <summary>
        /// This is the second int element and follows the same rules as EnrollmentCount. If the
        /// element is absent the value stays 0, and non-numeric text fails deserialization.
        /// </summary>
        [XmlElement(ElementName = "TimeoutDelay", Form = XmlSchemaForm.Unqualified)]
        public int TimeOutDelay { get; set; }

        /// <summary>
        /// The UTC timestamp is not parsed into a DateTime. Its format is whatever the XML
        /// supplies.
        /// </summary>
        [XmlElement(ElementName = "UTCDateTime", Form = XmlSchemaForm.Unqualified)]
        public string UTCDateTime { get; set; }

        /// <summary>
        /// From AccessLevelRight down to VideoViewRight, each permission is a raw string with no
        /// validation or conversion. Checking what a value grants is left to the code that reads
        /// the account.
        /// </summary>
        [XmlElement(ElementName = "AccessLevelRight", Form = XmlSchemaForm.Unqualified)]
        public string AccessLevelRight { get; set; }

        [XmlElement(ElementName = "CardRight", Form = XmlSchemaForm.Unqualified)]
        public string CardRight { get; set; }

        [XmlElement(ElementName = "ClusterRight", Form = XmlSchemaForm.Unqualified)]
        public string ClusterRight { get; set; }

        [XmlElement(ElementName = "CSVImportRight", Form = XmlSchemaForm.Unqualified)]
        public string CSVImportRight { get; set; }

        [XmlElement(ElementName = "CustomizationRight", Form = XmlSchemaForm.Unqualified)]
        public string CustomizationRight { get; set; }

        [XmlElement(ElementName = "DeviceControllerRight", Form = XmlSchemaForm.Unqualified)]
        public string DeviceControllerRight { get; set; }

        [XmlElement(ElementName = "DeviceDoorRight", Form = XmlSchemaForm.Unqualified)]
        public string DeviceDoorRight { get; set; }

        [XmlElement(ElementName = "DeviceInputRight", Form = XmlSchemaForm.Unqualified)]
        public string DeviceInputRight { get; set; }

        [XmlElement(ElementName = "DeviceOutputRight", Form = XmlSchemaForm.Unqualified)]
        public string DeviceOutputRight { get; set; }

        [XmlElement(ElementName = "DeviceRelayRight", Form = XmlSchemaForm.Unqualified)]
        public string DeviceRelayRight { get; set; }

        [XmlElement(ElementName = "DeviceSiteRight", Form = XmlSchemaForm.Unqualified)]
        public string DeviceSiteRight { get; set; }

        [XmlElement(ElementName = "DoorOperationRight", Form = XmlSchemaForm.Unqualified)]
        public string DoorOperationRight { get; set; }

        [XmlElement(ElementName = "ElevatorOperationRight", Form = XmlSchemaForm.Unqualified)]
        public string ElevatorOperationRight { get; set; }

        [XmlElement(ElementName = "GatewayRight", Form = XmlSchemaForm.Unqualified)]
        public string GatewayRight { get; set; }

        [XmlElement(ElementName = "GraphicRight", Form = XmlSchemaForm.Unqualified)]
        public string GraphicRight { get; set; }

        /// <summary>
        /// Holidayright is cased differently from its element HolidayRight. Only the attribute
        /// string decides the XML match.
        /// </summary>
        [XmlElement(ElementName = "HolidayRight", Form = XmlSchemaForm.Unqualified)]
        public string Holidayright { get; set; }

        [XmlElement(ElementName = "InputOperationRight", Form = XmlSchemaForm.Unqualified)]
        public string InputOperationRight { get; set; }

        /// <summary>
        /// LastTransactionRight, like the other Right properties, has no default. If its element is
        /// absent it stays null.
        /// </summary>
        [XmlElement(ElementName = "LastTransactionRight", Form = XmlSchemaForm.Unqualified)]
        public string LastTransactionRight { get; set; }

        [XmlElement(ElementName = "OperatorRight", Form = XmlSchemaForm.Unqualified)]
        public string OperatorRight { get; set; }

        [XmlElement(ElementName = "PanelComponentRight", Form = XmlSchemaForm.Unqualified)]
        public string PanelComponentRight { get; set; }

        [XmlElement(ElementName = "PanelRight", Form = XmlSchemaForm.Unqualified)]
        public string PanelRight { get; set; }

        [XmlElement(ElementName = "RelayOperationRight", Form = XmlSchemaForm.Unqualified)]
        public string RelayOperationRight { get; set; }

        [XmlElement(ElementName = "ReportRight", Form = XmlSchemaForm.Unqualified)]
        public string ReportRight { get; set; }

        [XmlElement(ElementName = "ScheduleRight", Form = XmlSchemaForm.Unqualified)]
        public string ScheduleRight { get; set; }

        /// <summary>
        /// The property is spelled Switchaccountright, while the element is SwitchAccountRight.
        /// </summary>
        [XmlElement(ElementName = "SwitchAccountRight", Form = XmlSchemaForm.Unqualified)]
        public string Switchaccountright { get; set; }

        [XmlElement(ElementName = "TenantListRight", Form = XmlSchemaForm.Unqualified)]
        public string TenantListRight { get; set; }

        [XmlElement(ElementName = "URLRight", Form = XmlSchemaForm.Unqualified)]
        public string UrlRight { get; set; }

        [XmlElement(ElementName = "VideoViewRight", Form = XmlSchemaForm.Unqualified)]
        public string VideoViewRight { get; set; }

        /// <summary>
        /// The menu elements from here on control which menus are shown. Like the rights above,
        /// they are stored as untouched strings.
        /// </summary>
        [XmlElement(ElementName = "ConfigurationMenu", Form = XmlSchemaForm.Unqualified)]
        public string ConfigurationMenu { get; set; }

        [XmlElement(ElementName = "ConfigurationAccessLevelMenu", Form = XmlSchemaForm.Unqualified)]
        public string ConfigurationAccessLevelMenu { get; set; }

        [XmlElement(ElementName = "ConfigurationUserMenu", Form = XmlSchemaForm.Unqualified)]
        public string ConfigurationUserMenu { get; set; }

        [XmlElement(ElementName = "ConfigurationScheduleMenu", Form = XmlSchemaForm.Unqualified)]
        public string ConfigurationScheduleMenu { get; set; }

        [XmlElement(ElementName = "DockviewMenu", Form = XmlSchemaForm.Unqualified)]
        public string DockViewMenu { get; set; }

        [XmlElement(ElementName = "DoorExceptionRight", Form = XmlSchemaForm.Unqualified)]
        public string DoorExceptionRight { get; set; }

        /// <summary>
        /// The property is DOORRIGHTUNLOCKSCHEDULE in capitals, while the element is
        /// DoorRightUnlockSchedule in mixed case.
        /// </summary>
        [XmlElement(ElementName = "DoorRightUnlockSchedule", Form = XmlSchemaForm.Unqualified)]
        public string DOORRIGHTUNLOCKSCHEDULE { get; set; }

        [XmlElement(ElementName = "EnrollmentRight", Form = XmlSchemaForm.Unqualified)]
        public string EnrollmentRight { get; set; }

        [XmlElement(ElementName = "HardwareSetupMenu", Form = XmlSchemaForm.Unqualified)]
        public string HardwareSetupMenu { get; set; }

        /// <summary>
        /// The elements HardwareSetupInput, Door, Relay, Cluster and Site do not have the Menu
        /// suffix that their properties add. Keep the element names as they are when editing.
        /// </summary>
        [XmlElement(ElementName = "HardwareSetupInput", Form = XmlSchemaForm.Unqualified)]
        public string HardwareSetupInputMenu { get; set; }

        [XmlElement(ElementName = "HardwareSetupDoor", Form = XmlSchemaForm.Unqualified)]
        public string HardwareSetupDoorMenu { get; set; }

        [XmlElement(ElementName = "HardwareSetupRelay", Form = XmlSchemaForm.Unqualified)]
        public string HardwareSetupRelayMenu { get; set; }

        [XmlElement(ElementName = "HardwareSetupCluster", Form = XmlSchemaForm.Unqualified)]
        public string HardwareSetupClusterMenu { get; set; }

        [XmlElement(ElementName = "HardwareSetupSite", Form = XmlSchemaForm.Unqualified)]
        public string HardwareSetupSiteMenu { get; set; }

        [XmlElement(ElementName = "OperationMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationMenu { get; set; }

        [XmlElement(ElementName = "OperationDoorElevatorMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationDoorElevatorMenu { get; set; }

        [XmlElement(ElementName = "OperationDoorMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationDoorMenu { get; set; }

        [XmlElement(ElementName = "OperationEventMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationEventMenu { get; set; }

        [XmlElement(ElementName = "OperationInputMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationInputMenu { get; set; }

        [XmlElement(ElementName = "OperationIntegratedPanelMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationIntegratedPanelMenu { get; set; }

        [XmlElement(ElementName = "OperationRelayMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationRelayMenu { get; set; }

        [XmlElement(ElementName = "OperationMapMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationMapMenu { get; set; }

        [XmlElement(ElementName = "OperationReportMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationReportMenu { get; set; }

        [XmlElement(ElementName = "OperationVideoMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationVideoMenu { get; set; }

        [XmlElement(ElementName = "OperationUserMenu", Form = XmlSchemaForm.Unqualified)]
        public string OperationUserMenu { get; set; }

        /// <summary>
        /// PrintBadgeRight is stored as a string. No link to ActivateBadge or Badgecanberequested
        /// is enforced here.
        /// </summary>
        [XmlElement(ElementName = "PrintBadgeRight", Form = XmlSchemaForm.Unqualified)]
        public string PrintBadgeRight { get; set; }

        [XmlElement(ElementName = "ShowIntegrationPackage", Form = XmlSchemaForm.Unqualified)]
        public string ShowIntegrationPackage { get; set; }

        [XmlElement(ElementName = "ShowVideoPackage", Form = XmlSchemaForm.Unqualified)]
        public string ShowVideoPackage { get; set; }

        [XmlElement(ElementName = "ToolMenu", Form = XmlSchemaForm.Unqualified)]
        public string ToolMenu { get; set; }

        [XmlElement(ElementName = "ViewDoorAccessList", Form = XmlSchemaForm.Unqualified)]
        public string ViewDoorAccessList { get; set; }

        /// <summary>
        /// The WEB properties are written in capitals, while their elements use mixed case such as
        /// WEBExportVideo. The ElementName strings are what must match.
        /// </summary>
        [XmlElement(ElementName = "WEBExportVideo", Form = XmlSchemaForm.Unqualified)]
        public string WEBEXPORTVIDEO { get; set; }

        [XmlElement(ElementName = "WEBGraphic", Form = XmlSchemaForm.Unqualified)]
        public string WEBGRAPHIC { get; set; }

        [XmlElement(ElementName = "WEBLiveVideo", Form = XmlSchemaForm.Unqualified)]
        public string WEBLIVEVIDEO { get; set; }

        [XmlElement(ElementName = "WEBPlaybackVideo", Form = XmlSchemaForm.Unqualified)]
        public string WEBPLAYBACKVIDEO { get; set; }

        [XmlElement(ElementName = "WEBTools", Form = XmlSchemaForm.Unqualified)]
        public string WEBTOOLS { get; set; }

        /// <summary>
        /// The four login messages, for operator, account, master account and system, are kept as
        /// given. No order of display is decided here.
        /// </summary>
        [XmlElement(ElementName = "OperatorLoginMessage", Form = XmlSchemaForm.Unqualified)]
        public string OperatorLoginMessage { get; set; }

        [XmlElement(ElementName = "AccountLoginMessage", Form = XmlSchemaForm.Unqualified)]
        public string AccountLoginMessage { get; set; }

        [XmlElement(ElementName = "MasterAccountLoginMessage", Form = XmlSchemaForm.Unqualified)]
        public string MasterAccountLoginMessage { get; set; }

        [XmlElement(ElementName = "SystemLoginMessage", Form = XmlSchemaForm.Unqualified)]
        public string SystemLoginMessage { get; set; }
    }
}
