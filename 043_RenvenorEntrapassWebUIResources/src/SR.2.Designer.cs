namespace Renvenor.Entrapass.Web.UI.Resources {
    public partial class SR {
        
        public static string DeleteHIDUserConfirmation {
            get {
                return ResourceManager.GetString("DeleteHIDUserConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteHoliday {
            get {
                return ResourceManager.GetString("DeleteHoliday", resourceCulture);
            }
        }
        
        public static string DeleteHolidayConfirmation {
            get {
                return ResourceManager.GetString("DeleteHolidayConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteInput {
            get {
                return ResourceManager.GetString("DeleteInput", resourceCulture);
            }
        }
        
        public static string DeleteInputConfirmation {
            get {
                return ResourceManager.GetString("DeleteInputConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteLdapOperatorConfirmation {
            get {
                return ResourceManager.GetString("DeleteLdapOperatorConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteList {
            get {
                return ResourceManager.GetString("DeleteList", resourceCulture);
            }
        }
        
        public static string DeleteMap {
            get {
                return ResourceManager.GetString("DeleteMap", resourceCulture);
            }
        }
        
        public static string DeleteMessage {
            get {
                return ResourceManager.GetString("DeleteMessage", resourceCulture);
            }
        }
        
        public static string DeleteMobileIDConfirmation {
            get {
                return ResourceManager.GetString("DeleteMobileIDConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteModule {
            get {
                return ResourceManager.GetString("DeleteModule", resourceCulture);
            }
        }
        
        public static string DeleteOnExpired {
            get {
                return ResourceManager.GetString("DeleteOnExpired", resourceCulture);
            }
        }
        
        public static string DeleteOperatorConfirmation {
            get {
                return ResourceManager.GetString("DeleteOperatorConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteOperatorTitle {
            get {
                return ResourceManager.GetString("DeleteOperatorTitle", resourceCulture);
            }
        }
        
        public static string DeletePhoto {
            get {
                return ResourceManager.GetString("DeletePhoto", resourceCulture);
            }
        }
        
        public static string DeleteRelay {
            get {
                return ResourceManager.GetString("DeleteRelay", resourceCulture);
            }
        }
        
        public static string DeleteRelayConfirmation {
            get {
                return ResourceManager.GetString("DeleteRelayConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteSchedule {
            get {
                return ResourceManager.GetString("DeleteSchedule", resourceCulture);
            }
        }
        
        public static string DeleteScheduleText {
            get {
                return ResourceManager.GetString("DeleteScheduleText", resourceCulture);
            }
        }
        
        public static string DeleteSystem {
            get {
                return ResourceManager.GetString("DeleteSystem", resourceCulture);
            }
        }
        
        public static string DeleteTenant {
            get {
                return ResourceManager.GetString("DeleteTenant", resourceCulture);
            }
        }
        
        public static string DeleteTenantConfirmation {
            get {
                return ResourceManager.GetString("DeleteTenantConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteTenantList {
            get {
                return ResourceManager.GetString("DeleteTenantList", resourceCulture);
            }
        }
        
        public static string DeleteTenantListConfirmation {
            get {
                return ResourceManager.GetString("DeleteTenantListConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteTheAccessLevel {
            get {
                return ResourceManager.GetString("DeleteTheAccessLevel", resourceCulture);
            }
        }
        
        public static string DeleteTheAccessLevelText {
            get {
                return ResourceManager.GetString("DeleteTheAccessLevelText", resourceCulture);
            }
        }
        
        public static string DeleteViewDescription {
            get {
                return ResourceManager.GetString("DeleteViewDescription", resourceCulture);
            }
        }
        
        public static string DeleteViewTitle {
            get {
                return ResourceManager.GetString("DeleteViewTitle", resourceCulture);
            }
        }
        
        public static string DeleteWhenExpired {
            get {
                return ResourceManager.GetString("DeleteWhenExpired", resourceCulture);
            }
        }
        
        public static string DeleteWirelessLock {
            get {
                return ResourceManager.GetString("DeleteWirelessLock", resourceCulture);
            }
        }
        
        public static string DeleteWirelessLockConfirmation {
            get {
                return ResourceManager.GetString("DeleteWirelessLockConfirmation", resourceCulture);
            }
        }
        
        public static string Deny {
            get {
                return ResourceManager.GetString("Deny", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string Detail2 {
            get {
                return ResourceManager.GetString("Detail2", resourceCulture);
            }
        }
        
        public static string Detail3 {
            get {
                return ResourceManager.GetString("Detail3", resourceCulture);
            }
        }
        
        public static string Detail4 {
            get {
                return ResourceManager.GetString("Detail4", resourceCulture);
            }
        }
        
        public static string Device {
            get {
                return ResourceManager.GetString("Device", resourceCulture);
            }
        }
        
        public static string Devices {
            get {
                return ResourceManager.GetString("Devices", resourceCulture);
            }
        }
        
        public static string DHCP {
            get {
                return ResourceManager.GetString("DHCP", resourceCulture);
            }
        }
        
        public static string Direct {
            get {
                return ResourceManager.GetString("Direct", resourceCulture);
            }
        }
        
        public static string Disable {
            get {
                return ResourceManager.GetString("Disable", resourceCulture);
            }
        }
        
        public static string DisableActionRelay {
            get {
                return ResourceManager.GetString("DisableActionRelay", resourceCulture);
            }
        }
        
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        public static string DisableDoorContact {
            get {
                return ResourceManager.GetString("DisableDoorContact", resourceCulture);
            }
        }
        
        public static string DisableElevatorReader {
            get {
                return ResourceManager.GetString("DisableElevatorReader", resourceCulture);
            }
        }
        
        public static string DisableFloorGroup {
            get {
                return ResourceManager.GetString("DisableFloorGroup", resourceCulture);
            }
        }
        
        public static string DisableFloorsFloorGroup {
            get {
                return ResourceManager.GetString("DisableFloorsFloorGroup", resourceCulture);
            }
        }
        
        public static string DisableOnBadPassword {
            get {
                return ResourceManager.GetString("DisableOnBadPassword", resourceCulture);
            }
        }
        
        public static string DisablePassback {
            get {
                return ResourceManager.GetString("DisablePassback", resourceCulture);
            }
        }
        
        public static string DisableReader {
            get {
                return ResourceManager.GetString("DisableReader", resourceCulture);
            }
        }
        
        public static string Disarm {
            get {
                return ResourceManager.GetString("Disarm", resourceCulture);
            }
        }
        
        public static string DisarmingAccessLevel {
            get {
                return ResourceManager.GetString("DisarmingAccessLevel", resourceCulture);
            }
        }
        
        public static string DiscardYourChanges {
            get {
                return ResourceManager.GetString("DiscardYourChanges", resourceCulture);
            }
        }
        
        public static string DisplayCardholder {
            get {
                return ResourceManager.GetString("DisplayCardholder", resourceCulture);
            }
        }
        
        public static string DisplayCardholderCardholderName {
            get {
                return ResourceManager.GetString("DisplayCardholderCardholderName", resourceCulture);
            }
        }
        
        public static string DisplayCardNumber {
            get {
                return ResourceManager.GetString("DisplayCardNumber", resourceCulture);
            }
        }
        
        public static string DisplayDevice {
            get {
                return ResourceManager.GetString("DisplayDevice", resourceCulture);
            }
        }
        
        public static string DisplayDeviceTypeDeviceName {
            get {
                return ResourceManager.GetString("DisplayDeviceTypeDeviceName", resourceCulture);
            }
        }
        
        public static string DisplayLive {
            get {
                return ResourceManager.GetString("DisplayLive", resourceCulture);
            }
        }
        
        public static string DisplayMap {
            get {
                return ResourceManager.GetString("DisplayMap", resourceCulture);
            }
        }
        
        public static string DisplayName {
            get {
                return ResourceManager.GetString("DisplayName", resourceCulture);
            }
        }
        
        public static string DisplayReplay {
            get {
                return ResourceManager.GetString("DisplayReplay", resourceCulture);
            }
        }
        
        public static string DnsOk {
            get {
                return ResourceManager.GetString("DnsOk", resourceCulture);
            }
        }
        
        public static string DnsServer {
            get {
                return ResourceManager.GetString("DnsServer", resourceCulture);
            }
        }
        
        public static string DockAll {
            get {
                return ResourceManager.GetString("DockAll", resourceCulture);
            }
        }
        
        public static string DomainName {
            get {
                return ResourceManager.GetString("DomainName", resourceCulture);
            }
        }
        
        public static string DoNotDisturbSchedule {
            get {
                return ResourceManager.GetString("DoNotDisturbSchedule", resourceCulture);
            }
        }
        
        public static string DontShowAgain {
            get {
                return ResourceManager.GetString("DontShowAgain", resourceCulture);
            }
        }
        
        public static string Door {
            get {
                return ResourceManager.GetString("Door", resourceCulture);
            }
        }
        
        public static string Door_Options {
            get {
                return ResourceManager.GetString("Door Options", resourceCulture);
            }
        }
        
        public static string DoorAccessList {
            get {
                return ResourceManager.GetString("DoorAccessList", resourceCulture);
            }
        }
        
        public static string DoorAccessListFor {
            get {
                return ResourceManager.GetString("DoorAccessListFor", resourceCulture);
            }
        }
        
        public static string DoorAssociation {
            get {
                return ResourceManager.GetString("DoorAssociation", resourceCulture);
            }
        }
        
        public static string DoorBasedOnAccessLevel {
            get {
                return ResourceManager.GetString("DoorBasedOnAccessLevel", resourceCulture);
            }
        }
        
        public static string DoorBasedOnCardType {
            get {
                return ResourceManager.GetString("DoorBasedOnCardType", resourceCulture);
            }
        }
        
        public static string DoorColon {
            get {
                return ResourceManager.GetString("DoorColon", resourceCulture);
            }
        }
        
        public static string DoorContact {
            get {
                return ResourceManager.GetString("DoorContact", resourceCulture);
            }
        }
        
        public static string DoorContactBackToSchedule {
            get {
                return ResourceManager.GetString("DoorContactBackToSchedule", resourceCulture);
            }
        }
        
        public static string DoorExceptions {
            get {
                return ResourceManager.GetString("DoorExceptions", resourceCulture);
            }
        }
        
        public static string DoorExceptionsDefined {
            get {
                return ResourceManager.GetString("DoorExceptionsDefined", resourceCulture);
            }
        }
        
        public static string DoorGroup {
            get {
                return ResourceManager.GetString("DoorGroup", resourceCulture);
            }
        }
        
        public static string DoorGroupSalto {
            get {
                return ResourceManager.GetString("DoorGroupSalto", resourceCulture);
            }
        }
        
        public static string DoorIntrusion {
            get {
                return ResourceManager.GetString("DoorIntrusion", resourceCulture);
            }
        }
        
        public static string DoorLock {
            get {
                return ResourceManager.GetString("DoorLock", resourceCulture);
            }
        }
        
        public static string DoorMultiSwipe {
            get {
                return ResourceManager.GetString("DoorMultiSwipe", resourceCulture);
            }
        }
        
        public static string DoorName {
            get {
                return ResourceManager.GetString("DoorName", resourceCulture);
            }
        }
        
        public static string DoorNameRequired {
            get {
                return ResourceManager.GetString("DoorNameRequired", resourceCulture);
            }
        }
        
        public static string DoorOpenReading {
            get {
                return ResourceManager.GetString("DoorOpenReading", resourceCulture);
            }
        }
        
        public static string DoorOptions {
            get {
                return ResourceManager.GetString("DoorOptions", resourceCulture);
            }
        }
        
        public static string DoorRex {
            get {
                return ResourceManager.GetString("DoorRex", resourceCulture);
            }
        }
        
        public static string Doors {
            get {
                return ResourceManager.GetString("Doors", resourceCulture);
            }
        }
        
        public static string DoorsRelaysInputs {
            get {
                return ResourceManager.GetString("DoorsRelaysInputs", resourceCulture);
            }
        }
        
        public static string DoorsView {
            get {
                return ResourceManager.GetString("DoorsView", resourceCulture);
            }
        }
        
        public static string DoorUnlockReading {
            get {
                return ResourceManager.GetString("DoorUnlockReading", resourceCulture);
            }
        }
        
        public static string DoorWillNotBeAccessible {
            get {
                return ResourceManager.GetString("DoorWillNotBeAccessible", resourceCulture);
            }
        }
        
        public static string DoubleClickAction {
            get {
                return ResourceManager.GetString("DoubleClickAction", resourceCulture);
            }
        }
        
        public static string DoubleClickToSwitch {
            get {
                return ResourceManager.GetString("DoubleClickToSwitch", resourceCulture);
            }
        }
        
        public static string DoubleResistor {
            get {
                return ResourceManager.GetString("DoubleResistor", resourceCulture);
            }
        }
        
        public static string DoubleSwipeActions {
            get {
                return ResourceManager.GetString("DoubleSwipeActions", resourceCulture);
            }
        }
        
        public static string DoubleSwipeParameters {
            get {
                return ResourceManager.GetString("DoubleSwipeParameters", resourceCulture);
            }
        }
        
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        public static string Download32BitsVersion {
            get {
                return ResourceManager.GetString("Download32BitsVersion", resourceCulture);
            }
        }
        
        public static string DownloadCompleteNowInstall {
            get {
                return ResourceManager.GetString("DownloadCompleteNowInstall", resourceCulture);
            }
        }
        
        public static string DownloadEllipsis {
            get {
                return ResourceManager.GetString("DownloadEllipsis", resourceCulture);
            }
        }
        
        public static string DoYouWantToClearCard {
            get {
                return ResourceManager.GetString("DoYouWantToClearCard", resourceCulture);
            }
        }
        
        public static string DoYouWantToContinue {
            get {
                return ResourceManager.GetString("DoYouWantToContinue", resourceCulture);
            }
        }
        
        public static string DoYouWantToDeleteThisAction {
            get {
                return ResourceManager.GetString("DoYouWantToDeleteThisAction", resourceCulture);
            }
        }
        
        public static string DoYouWantToDeleteThisMap {
            get {
                return ResourceManager.GetString("DoYouWantToDeleteThisMap", resourceCulture);
            }
        }
        
        public static string DoYouWantToDeleteThisModule {
            get {
                return ResourceManager.GetString("DoYouWantToDeleteThisModule", resourceCulture);
            }
        }
        
        public static string DualInputs {
            get {
                return ResourceManager.GetString("DualInputs", resourceCulture);
            }
        }
        
        public static string Duplicate {
            get {
                return ResourceManager.GetString("Duplicate", resourceCulture);
            }
        }
        
        public static string DuplicateAccessLevel {
            get {
                return ResourceManager.GetString("DuplicateAccessLevel", resourceCulture);
            }
        }
        
        public static string DuplicateCardholder {
            get {
                return ResourceManager.GetString("DuplicateCardholder", resourceCulture);
            }
        }
        
        public static string DuplicateConnection {
            get {
                return ResourceManager.GetString("DuplicateConnection", resourceCulture);
            }
        }
        
        public static string DuplicatedAddressValue {
            get {
                return ResourceManager.GetString("DuplicatedAddressValue", resourceCulture);
            }
        }
        
        public static string DuplicatedReaderSNValue {
            get {
                return ResourceManager.GetString("DuplicatedReaderSNValue", resourceCulture);
            }
        }
        
        public static string DuplicatedValue {
            get {
                return ResourceManager.GetString("DuplicatedValue", resourceCulture);
            }
        }
        
        public static string DuplicateField {
            get {
                return ResourceManager.GetString("DuplicateField", resourceCulture);
            }
        }
        
        public static string DuplicateHoliday {
            get {
                return ResourceManager.GetString("DuplicateHoliday", resourceCulture);
            }
        }
        
        public static string DuplicateList {
            get {
                return ResourceManager.GetString("DuplicateList", resourceCulture);
            }
        }
        
        public static string DuplicateMap {
            get {
                return ResourceManager.GetString("DuplicateMap", resourceCulture);
            }
        }
        
        public static string DuplicateSchedule {
            get {
                return ResourceManager.GetString("DuplicateSchedule", resourceCulture);
            }
        }
        
        public static string DuplicateTenantList {
            get {
                return ResourceManager.GetString("DuplicateTenantList", resourceCulture);
            }
        }
        
        public static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditAccessLevel {
            get {
                return ResourceManager.GetString("EditAccessLevel", resourceCulture);
            }
        }
        
        public static string EditAction {
            get {
                return ResourceManager.GetString("EditAction", resourceCulture);
            }
        }
        
        public static string EditBarcode {
            get {
                return ResourceManager.GetString("EditBarcode", resourceCulture);
            }
        }
        
        public static string EditCardholder {
            get {
                return ResourceManager.GetString("EditCardholder", resourceCulture);
            }
        }
        
        public static string EditConnection {
            get {
                return ResourceManager.GetString("EditConnection", resourceCulture);
            }
        }
        
        public static string EditController {
            get {
                return ResourceManager.GetString("EditController", resourceCulture);
            }
        }
        
        public static string EditDoor {
            get {
                return ResourceManager.GetString("EditDoor", resourceCulture);
            }
        }
        
        public static string EditHoliday {
            get {
                return ResourceManager.GetString("EditHoliday", resourceCulture);
            }
        }
        
        public static string EditInformationLabel {
            get {
                return ResourceManager.GetString("EditInformationLabel", resourceCulture);
            }
        }
        
        public static string EditInNewTab {
            get {
                return ResourceManager.GetString("EditInNewTab", resourceCulture);
            }
        }
        
        public static string EditInput {
            get {
                return ResourceManager.GetString("EditInput", resourceCulture);
            }
        }
        
        public static string EditLabel {
            get {
                return ResourceManager.GetString("EditLabel", resourceCulture);
            }
        }
        
        public static string EditList {
            get {
                return ResourceManager.GetString("EditList", resourceCulture);
            }
        }
        
        public static string EditMap {
            get {
                return ResourceManager.GetString("EditMap", resourceCulture);
            }
        }
        
        public static string EditName {
            get {
                return ResourceManager.GetString("EditName", resourceCulture);
            }
        }
        
        public static string EditOperator {
            get {
                return ResourceManager.GetString("EditOperator", resourceCulture);
            }
        }
        
        public static string EditRelay {
            get {
                return ResourceManager.GetString("EditRelay", resourceCulture);
            }
        }
        
        public static string EditSchedule {
            get {
                return ResourceManager.GetString("EditSchedule", resourceCulture);
            }
        }
        
        public static string EditSignature {
            get {
                return ResourceManager.GetString("EditSignature", resourceCulture);
            }
        }
        
        public static string EditSite {
            get {
                return ResourceManager.GetString("EditSite", resourceCulture);
            }
        }
        
        public static string EditTenant {
            get {
                return ResourceManager.GetString("EditTenant", resourceCulture);
            }
        }
        
        public static string EditTenantList {
            get {
                return ResourceManager.GetString("EditTenantList", resourceCulture);
            }
        }
        
        public static string EditTenantProfileConfigurationMessage {
            get {
                return ResourceManager.GetString("EditTenantProfileConfigurationMessage", resourceCulture);
            }
        }
        
        public static string Elevator {
            get {
                return ResourceManager.GetString("Elevator", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }
        
        public static string EmailNotification {
            get {
                return ResourceManager.GetString("EmailNotification", resourceCulture);
            }
        }
        
        public static string EmptyCSVfile {
            get {
                return ResourceManager.GetString("EmptyCSVfile", resourceCulture);
            }
        }
        
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        public static string EnableAllFloors {
            get {
                return ResourceManager.GetString("EnableAllFloors", resourceCulture);
            }
        }
        
        public static string EnableAllFloorsFloorGroup {
            get {
                return ResourceManager.GetString("EnableAllFloorsFloorGroup", resourceCulture);
            }
        }
        
        public static string EnableAntipassback {
            get {
                return ResourceManager.GetString("EnableAntipassback", resourceCulture);
            }
        }
        
        public static string EnableAuditorForKey {
            get {
                return ResourceManager.GetString("EnableAuditorForKey", resourceCulture);
            }
        }
        
        public static string EnabledRevalidationOKKeyExpiration {
            get {
                return ResourceManager.GetString("EnabledRevalidationOKKeyExpiration", resourceCulture);
            }
        }
        
        public static string EnableElevatorReader {
            get {
                return ResourceManager.GetString("EnableElevatorReader", resourceCulture);
            }
        }
        
        public static string EnableExitReader {
            get {
                return ResourceManager.GetString("EnableExitReader", resourceCulture);
            }
        }
        
        public static string EnableExitReaders {
            get {
                return ResourceManager.GetString("EnableExitReaders", resourceCulture);
            }
        }
        
        public static string AllowMFA {
            get {
                return ResourceManager.GetString("AllowMFA", resourceCulture);
            }
        }
        
        public static string EnableReader {
            get {
                return ResourceManager.GetString("EnableReader", resourceCulture);
            }
        }
        
        public static string EnableReadWriteOnCard {
            get {
                return ResourceManager.GetString("EnableReadWriteOnCard", resourceCulture);
            }
        }
        
        public static string AllowSSO {
            get {
                return ResourceManager.GetString("AllowSSO", resourceCulture);
            }
        }
        
        public static string EnableUsageRestriction {
            get {
                return ResourceManager.GetString("EnableUsageRestriction", resourceCulture);
            }
        }
        
        public static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        
        public static string EndDateAndExpHour {
            get {
                return ResourceManager.GetString("EndDateAndExpHour", resourceCulture);
            }
        }
        
        public static string EndDateAndTime {
            get {
                return ResourceManager.GetString("EndDateAndTime", resourceCulture);
            }
        }
        
        public static string EndDateMustBeGreaterThanStartDate {
            get {
                return ResourceManager.GetString("EndDateMustBeGreaterThanStartDate", resourceCulture);
            }
        }
        
        public static string EndOfLineResistor {
            get {
                return ResourceManager.GetString("EndOfLineResistor", resourceCulture);
            }
        }
        
        public static string EndValueMustBeGreaterThanStartValue {
            get {
                return ResourceManager.GetString("EndValueMustBeGreaterThanStartValue", resourceCulture);
            }
        }
        
        public static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        public static string EnrollmentWizardDisclaimer {
            get {
                return ResourceManager.GetString("EnrollmentWizardDisclaimer", resourceCulture);
            }
        }
        
        public static string EnterEmailAddressErrorMessage {
            get {
                return ResourceManager.GetString("EnterEmailAddressErrorMessage", resourceCulture);
            }
        }
        
        public static string EnterInformation {
            get {
                return ResourceManager.GetString("EnterInformation", resourceCulture);
            }
        }
        
        public static string EntireDatabase {
            get {
                return ResourceManager.GetString("EntireDatabase", resourceCulture);
            }
        }
        
        public static string EntraPassDownload {
            get {
                return ResourceManager.GetString("EntraPassDownload", resourceCulture);
            }
        }
        
        public static string EntraPassGo {
            get {
                return ResourceManager.GetString("EntraPassGo", resourceCulture);
            }
        }
        
        public static string EntrapassSafe {
            get {
                return ResourceManager.GetString("EntrapassSafe", resourceCulture);
            }
        }
        
        public static string EntrapassSafeDescription {
            get {
                return ResourceManager.GetString("EntrapassSafeDescription", resourceCulture);
            }
        }
        
        public static string EntraPassServer {
            get {
                return ResourceManager.GetString("EntraPassServer", resourceCulture);
            }
        }
        
        public static string EntraPassSmartlink {
            get {
                return ResourceManager.GetString("EntraPassSmartlink", resourceCulture);
            }
        }
        
        public static string EntraPassSmartService {
            get {
                return ResourceManager.GetString("EntraPassSmartService", resourceCulture);
            }
        }
        
        public static string EntraPassWeb {
            get {
                return ResourceManager.GetString("EntraPassWeb", resourceCulture);
            }
        }
        
        public static string EntraPassWebTitle {
            get {
                return ResourceManager.GetString("EntraPassWebTitle", resourceCulture);
            }
        }
        
        public static string Entry {
            get {
                return ResourceManager.GetString("Entry", resourceCulture);
            }
        }
        
        public static string ErrCode118 {
            get {
                return ResourceManager.GetString("ErrCode118", resourceCulture);
            }
        }
        
        public static string ErrCode178 {
            get {
                return ResourceManager.GetString("ErrCode178", resourceCulture);
            }
        }
        
        public static string ErrCode181 {
            get {
                return ResourceManager.GetString("ErrCode181", resourceCulture);
            }
        }
        
        public static string ErrCode19 {
            get {
                return ResourceManager.GetString("ErrCode19", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorAtLeastOneInterval {
            get {
                return ResourceManager.GetString("ErrorAtLeastOneInterval", resourceCulture);
            }
        }
        
        public static string ErrorInSection {
            get {
                return ResourceManager.GetString("ErrorInSection", resourceCulture);
            }
        }
        
        public static string ErrorInterval {
            get {
                return ResourceManager.GetString("ErrorInterval", resourceCulture);
            }
        }
        
        public static string EscapeKey {
            get {
                return ResourceManager.GetString("EscapeKey", resourceCulture);
            }
        }
        
        public static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }
        
        public static string EventDetails {
            get {
                return ResourceManager.GetString("EventDetails", resourceCulture);
            }
        }
        
        public static string EventMessage {
            get {
                return ResourceManager.GetString("EventMessage", resourceCulture);
            }
        }
        
        public static string EventSelection {
            get {
                return ResourceManager.GetString("EventSelection", resourceCulture);
            }
        }
        
        public static string EventText {
            get {
                return ResourceManager.GetString("EventText", resourceCulture);
            }
        }
        
        public static string EventType {
            get {
                return ResourceManager.GetString("EventType", resourceCulture);
            }
        }
        
        public static string ExacqVideoPackageDownloadMessage {
            get {
                return ResourceManager.GetString("ExacqVideoPackageDownloadMessage", resourceCulture);
            }
        }
        
        public static string Excel {
            get {
                return ResourceManager.GetString("Excel", resourceCulture);
            }
        }
        
        public static string ExcelFiles {
            get {
                return ResourceManager.GetString("ExcelFiles", resourceCulture);
            }
        }
        
        public static string Exclude {
            get {
                return ResourceManager.GetString("Exclude", resourceCulture);
            }
        }
        
        public static string ExecuteTask {
            get {
                return ResourceManager.GetString("ExecuteTask", resourceCulture);
            }
        }
        
        public static string ExecuteTaskDate {
            get {
                return ResourceManager.GetString("ExecuteTaskDate", resourceCulture);
            }
        }
        
        public static string ExistingCameraMessage {
            get {
                return ResourceManager.GetString("ExistingCameraMessage", resourceCulture);
            }
        }
        
        public static string ExistingCameraTitle {
            get {
                return ResourceManager.GetString("ExistingCameraTitle", resourceCulture);
            }
        }
        
        public static string ExistingConnection {
            get {
                return ResourceManager.GetString("ExistingConnection", resourceCulture);
            }
        }
        
        public static string ExistingSite {
            get {
                return ResourceManager.GetString("ExistingSite", resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        public static string ExitLeavesOpen {
            get {
                return ResourceManager.GetString("ExitLeavesOpen", resourceCulture);
            }
        }
        
        public static string ExpandAll {
            get {
                return ResourceManager.GetString("ExpandAll", resourceCulture);
            }
        }
        
        public static string ExpirationDate {
            get {
                return ResourceManager.GetString("ExpirationDate", resourceCulture);
            }
        }
        
        public static string Expired {
            get {
                return ResourceManager.GetString("Expired", resourceCulture);
            }
        }
        
        public static string ExpiredCardCount {
            get {
                return ResourceManager.GetString("ExpiredCardCount", resourceCulture);
            }
        }
        
        public static string ExpiredCards {
            get {
                return ResourceManager.GetString("ExpiredCards", resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        public static string ExportAsExcel {
            get {
                return ResourceManager.GetString("ExportAsExcel", resourceCulture);
            }
        }
        
        public static string ExportAsPDF {
            get {
                return ResourceManager.GetString("ExportAsPDF", resourceCulture);
            }
        }
        
        public static string ExportCardholderTitle {
            get {
                return ResourceManager.GetString("ExportCardholderTitle", resourceCulture);
            }
        }
        
        public static string ExportCompleted {
            get {
                return ResourceManager.GetString("ExportCompleted", resourceCulture);
            }
        }
        
        public static string ExportingName {
            get {
                return ResourceManager.GetString("ExportingName", resourceCulture);
            }
        }
        
        public static string ExportInProgressPleaseWait {
            get {
                return ResourceManager.GetString("ExportInProgressPleaseWait", resourceCulture);
            }
        }
        
        public static string ExportProgressText {
            get {
                return ResourceManager.GetString("ExportProgressText", resourceCulture);
            }
        }
        
        public static string ExportStopDescription {
            get {
                return ResourceManager.GetString("ExportStopDescription", resourceCulture);
            }
        }
        
        public static string ExportStopTitle {
            get {
                return ResourceManager.GetString("ExportStopTitle", resourceCulture);
            }
        }
        
        public static string Extended {
            get {
                return ResourceManager.GetString("Extended", resourceCulture);
            }
        }
        
        public static string ExtendedDelay {
            get {
                return ResourceManager.GetString("ExtendedDelay", resourceCulture);
            }
        }
        
        public static string ExtendedDoorAccessDelay {
            get {
                return ResourceManager.GetString("ExtendedDoorAccessDelay", resourceCulture);
            }
        }
        
        public static string ExtendedOpenTime {
            get {
                return ResourceManager.GetString("ExtendedOpenTime", resourceCulture);
            }
        }
        
        public static string ExtendedOpenTimeTimerangeKT100KT300KTES {
            get {
                return ResourceManager.GetString("ExtendedOpenTimeTimerangeKT100KT300KTES", resourceCulture);
            }
        }
        
        public static string ExtendedOpenTimeTimeRangeValueKT400KT1 {
            get {
                return ResourceManager.GetString("ExtendedOpenTimeTimeRangeValueKT400KT1", resourceCulture);
            }
        }
        
        public static string ExtendedRing {
            get {
                return ResourceManager.GetString("ExtendedRing", resourceCulture);
            }
        }
        
        public static string ExtendedRingNumberError {
            get {
                return ResourceManager.GetString("ExtendedRingNumberError", resourceCulture);
            }
        }
        
        public static string ExtendedTimeOfTheKT1AndKT400 {
            get {
                return ResourceManager.GetString("ExtendedTimeOfTheKT1AndKT400", resourceCulture);
            }
        }
        
        public static string ExtendedUnlockTime {
            get {
                return ResourceManager.GetString("ExtendedUnlockTime", resourceCulture);
            }
        }
        
        public static string ExtendedUnlockTimeOfTheKT100KT300KTES {
            get {
                return ResourceManager.GetString("ExtendedUnlockTimeOfTheKT100KT300KTES", resourceCulture);
            }
        }
        
        public static string FailSafe {
            get {
                return ResourceManager.GetString("FailSafe", resourceCulture);
            }
        }
        
        public static string FailSecure {
            get {
                return ResourceManager.GetString("FailSecure", resourceCulture);
            }
        }
    }
}
