namespace Renvenor.Entrapass.Web.UI.Resources {
    public partial class SR {
        
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        public static string AllCardNoUsed {
            get {
                return ResourceManager.GetString("AllCardNoUsed", resourceCulture);
            }
        }
        
        public static string AllEvents {
            get {
                return ResourceManager.GetString("AllEvents", resourceCulture);
            }
        }
        
        public static string AllSitesAndGateways {
            get {
                return ResourceManager.GetString("AllSitesAndGateways", resourceCulture);
            }
        }
        
        public static string AllowEmergencyOpening {
            get {
                return ResourceManager.GetString("AllowEmergencyOpening", resourceCulture);
            }
        }
        
        public static string Am {
            get {
                return ResourceManager.GetString("Am", resourceCulture);
            }
        }
        
        public static string AnalyticMessage {
            get {
                return ResourceManager.GetString("AnalyticMessage", resourceCulture);
            }
        }
        
        public static string AnalyticTitle {
            get {
                return ResourceManager.GetString("AnalyticTitle", resourceCulture);
            }
        }
        
        public static string Annually {
            get {
                return ResourceManager.GetString("Annually", resourceCulture);
            }
        }
        
        public static string Antipassback {
            get {
                return ResourceManager.GetString("Antipassback", resourceCulture);
            }
        }
        
        public static string AreYouSureToChangeWiFi {
            get {
                return ResourceManager.GetString("AreYouSureToChangeWiFi", resourceCulture);
            }
        }
        
        public static string Area {
            get {
                return ResourceManager.GetString("Area", resourceCulture);
            }
        }
        
        public static string Arm {
            get {
                return ResourceManager.GetString("Arm", resourceCulture);
            }
        }
        
        public static string ArmingAccessLevel {
            get {
                return ResourceManager.GetString("ArmingAccessLevel", resourceCulture);
            }
        }
        
        public static string ArmingRequestInput {
            get {
                return ResourceManager.GetString("ArmingRequestInput", resourceCulture);
            }
        }
        
        public static string ArmingRequestKeypadKey {
            get {
                return ResourceManager.GetString("ArmingRequestKeypadKey", resourceCulture);
            }
        }
        
        public static string ArmingRequestSchedule {
            get {
                return ResourceManager.GetString("ArmingRequestSchedule", resourceCulture);
            }
        }
        
        public static string Assign {
            get {
                return ResourceManager.GetString("Assign", resourceCulture);
            }
        }
        
        public static string AssignSchedule {
            get {
                return ResourceManager.GetString("AssignSchedule", resourceCulture);
            }
        }
        
        public static string Assigned {
            get {
                return ResourceManager.GetString("Assigned", resourceCulture);
            }
        }
        
        public static string Association {
            get {
                return ResourceManager.GetString("Association", resourceCulture);
            }
        }
        
        public static string AuditonKeys {
            get {
                return ResourceManager.GetString("AuditonKeys", resourceCulture);
            }
        }
        
        public static string AutomatedActivationMode {
            get {
                return ResourceManager.GetString("AutomatedActivationMode", resourceCulture);
            }
        }
        
        public static string AutomaticChanges {
            get {
                return ResourceManager.GetString("AutomaticChanges", resourceCulture);
            }
        }
        
        public static string AvailableToUnlock {
            get {
                return ResourceManager.GetString("AvailableToUnlock", resourceCulture);
            }
        }
        
        public static string AvailableVersion {
            get {
                return ResourceManager.GetString("AvailableVersion", resourceCulture);
            }
        }
        
        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        public static string BackToSchedule {
            get {
                return ResourceManager.GetString("BackToSchedule", resourceCulture);
            }
        }
        
        public static string Badge {
            get {
                return ResourceManager.GetString("Badge", resourceCulture);
            }
        }
        
        public static string BadgeActivate {
            get {
                return ResourceManager.GetString("BadgeActivate", resourceCulture);
            }
        }
        
        public static string BadgeCanBeRequested {
            get {
                return ResourceManager.GetString("BadgeCanBeRequested", resourceCulture);
            }
        }
        
        public static string BadgeNeedToBeActivate {
            get {
                return ResourceManager.GetString("BadgeNeedToBeActivate", resourceCulture);
            }
        }
        
        public static string BadgeRequest {
            get {
                return ResourceManager.GetString("BadgeRequest", resourceCulture);
            }
        }
        
        public static string BadgeRequestColon {
            get {
                return ResourceManager.GetString("BadgeRequestColon", resourceCulture);
            }
        }
        
        public static string Badging {
            get {
                return ResourceManager.GetString("Badging", resourceCulture);
            }
        }
        
        public static string Barcode {
            get {
                return ResourceManager.GetString("Barcode", resourceCulture);
            }
        }
        
        public static string BaseDelay {
            get {
                return ResourceManager.GetString("BaseDelay", resourceCulture);
            }
        }
        
        public static string BaudRate {
            get {
                return ResourceManager.GetString("BaudRate", resourceCulture);
            }
        }
        
        public static string BillingZIPPostalCode {
            get {
                return ResourceManager.GetString("BillingZIPPostalCode", resourceCulture);
            }
        }
        
        public static string BillingZipCodePostalCode {
            get {
                return ResourceManager.GetString("BillingZipCodePostalCode", resourceCulture);
            }
        }
        
        public static string BothReadersOnTheSameDoor {
            get {
                return ResourceManager.GetString("BothReadersOnTheSameDoor", resourceCulture);
            }
        }
        
        public static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }
        
        public static string ByCardState {
            get {
                return ResourceManager.GetString("ByCardState", resourceCulture);
            }
        }
        
        public static string ByCardholderState {
            get {
                return ResourceManager.GetString("ByCardholderState", resourceCulture);
            }
        }
        
        public static string ByFeature {
            get {
                return ResourceManager.GetString("ByFeature", resourceCulture);
            }
        }
        
        public static string ByField {
            get {
                return ResourceManager.GetString("ByField", resourceCulture);
            }
        }
        
        public static string ByGroup {
            get {
                return ResourceManager.GetString("ByGroup", resourceCulture);
            }
        }
        
        public static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        public static string Camera {
            get {
                return ResourceManager.GetString("Camera", resourceCulture);
            }
        }
        
        public static string CameraColon {
            get {
                return ResourceManager.GetString("CameraColon", resourceCulture);
            }
        }
        
        public static string CameraVideoView {
            get {
                return ResourceManager.GetString("CameraVideoView", resourceCulture);
            }
        }
        
        public static string Cameras {
            get {
                return ResourceManager.GetString("Cameras", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string CannotDeleteLDAPUser {
            get {
                return ResourceManager.GetString("CannotDeleteLDAPUser", resourceCulture);
            }
        }
        
        public static string CantKantechToOSDPioSmart {
            get {
                return ResourceManager.GetString("CantKantechToOSDPioSmart", resourceCulture);
            }
        }
        
        public static string CantOSDPToOSDPioSmart {
            get {
                return ResourceManager.GetString("CantOSDPToOSDPioSmart", resourceCulture);
            }
        }
        
        public static string CantOSDPioSmartToKantech {
            get {
                return ResourceManager.GetString("CantOSDPioSmartToKantech", resourceCulture);
            }
        }
        
        public static string CantOSDPioSmartToOSDP {
            get {
                return ResourceManager.GetString("CantOSDPioSmartToOSDP", resourceCulture);
            }
        }
        
        public static string CantSaveWithoutAddress {
            get {
                return ResourceManager.GetString("CantSaveWithoutAddress", resourceCulture);
            }
        }
        
        public static string CardAccessGroup {
            get {
                return ResourceManager.GetString("CardAccessGroup", resourceCulture);
            }
        }
        
        public static string CardAndPinSchedule {
            get {
                return ResourceManager.GetString("CardAndPinSchedule", resourceCulture);
            }
        }
        
        public static string CardCountReach {
            get {
                return ResourceManager.GetString("CardCountReach", resourceCulture);
            }
        }
        
        public static string CardCountUpdate {
            get {
                return ResourceManager.GetString("CardCountUpdate", resourceCulture);
            }
        }
        
        public static string CardCountValue {
            get {
                return ResourceManager.GetString("CardCountValue", resourceCulture);
            }
        }
        
        public static string CardDeleteMessage {
            get {
                return ResourceManager.GetString("CardDeleteMessage", resourceCulture);
            }
        }
        
        public static string CardFilter {
            get {
                return ResourceManager.GetString("CardFilter", resourceCulture);
            }
        }
        
        public static string CardFormat {
            get {
                return ResourceManager.GetString("CardFormat", resourceCulture);
            }
        }
        
        public static string CardHolderPhoto {
            get {
                return ResourceManager.GetString("CardHolderPhoto", resourceCulture);
            }
        }
        
        public static string CardHolderReportButtonText {
            get {
                return ResourceManager.GetString("CardHolderReportButtonText", resourceCulture);
            }
        }
        
        public static string CardInformationNumber {
            get {
                return ResourceManager.GetString("CardInformationNumber", resourceCulture);
            }
        }
        
        public static string CardNumber {
            get {
                return ResourceManager.GetString("CardNumber", resourceCulture);
            }
        }
        
        public static string CardNumberOutput {
            get {
                return ResourceManager.GetString("CardNumberOutput", resourceCulture);
            }
        }
        
        public static string CardNumberOutputOnAccessGrantedByTenant {
            get {
                return ResourceManager.GetString("CardNumberOutputOnAccessGrantedByTenant", resourceCulture);
            }
        }
        
        public static string CardNumberReplacement {
            get {
                return ResourceManager.GetString("CardNumberReplacement", resourceCulture);
            }
        }
        
        public static string CardState {
            get {
                return ResourceManager.GetString("CardState", resourceCulture);
            }
        }
        
        public static string CardStateAsString {
            get {
                return ResourceManager.GetString("CardStateAsString", resourceCulture);
            }
        }
        
        public static string CardType {
            get {
                return ResourceManager.GetString("CardType", resourceCulture);
            }
        }
        
        public static string Cardholder {
            get {
                return ResourceManager.GetString("Cardholder", resourceCulture);
            }
        }
        
        public static string CardholderName {
            get {
                return ResourceManager.GetString("CardholderName", resourceCulture);
            }
        }
        
        public static string CardholderReport {
            get {
                return ResourceManager.GetString("CardholderReport", resourceCulture);
            }
        }
        
        public static string Change {
            get {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }
        
        public static string ChangeMapImage {
            get {
                return ResourceManager.GetString("ChangeMapImage", resourceCulture);
            }
        }
        
        public static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        public static string ChangePhoto {
            get {
                return ResourceManager.GetString("ChangePhoto", resourceCulture);
            }
        }
        
        public static string Choose {
            get {
                return ResourceManager.GetString("Choose", resourceCulture);
            }
        }
        
        public static string ChooseADoor {
            get {
                return ResourceManager.GetString("ChooseADoor", resourceCulture);
            }
        }
        
        public static string ChooseAccessLevel {
            get {
                return ResourceManager.GetString("ChooseAccessLevel", resourceCulture);
            }
        }
        
        public static string ChooseAccount {
            get {
                return ResourceManager.GetString("ChooseAccount", resourceCulture);
            }
        }
        
        public static string ChooseCameraVideoView {
            get {
                return ResourceManager.GetString("ChooseCameraVideoView", resourceCulture);
            }
        }
        
        public static string ChooseCardHolderListBasedOn {
            get {
                return ResourceManager.GetString("ChooseCardHolderListBasedOn", resourceCulture);
            }
        }
        
        public static string ChooseCardType {
            get {
                return ResourceManager.GetString("ChooseCardType", resourceCulture);
            }
        }
        
        public static string ChooseController {
            get {
                return ResourceManager.GetString("ChooseController", resourceCulture);
            }
        }
        
        public static string ChooseDoor {
            get {
                return ResourceManager.GetString("ChooseDoor", resourceCulture);
            }
        }
        
        public static string ChooseDoorContact {
            get {
                return ResourceManager.GetString("ChooseDoorContact", resourceCulture);
            }
        }
        
        public static string ChooseFile {
            get {
                return ResourceManager.GetString("ChooseFile", resourceCulture);
            }
        }
        
        public static string ChooseInput {
            get {
                return ResourceManager.GetString("ChooseInput", resourceCulture);
            }
        }
        
        public static string ChooseInputNoEllipsis {
            get {
                return ResourceManager.GetString("ChooseInputNoEllipsis", resourceCulture);
            }
        }
        
        public static string ChooseLevel {
            get {
                return ResourceManager.GetString("ChooseLevel", resourceCulture);
            }
        }
        
        public static string ChooseMap {
            get {
                return ResourceManager.GetString("ChooseMap", resourceCulture);
            }
        }
        
        public static string ChooseNewPassword {
            get {
                return ResourceManager.GetString("ChooseNewPassword", resourceCulture);
            }
        }
        
        public static string ChooseOperator {
            get {
                return ResourceManager.GetString("ChooseOperator", resourceCulture);
            }
        }
        
        public static string ChooseReaderTypeEllisis {
            get {
                return ResourceManager.GetString("ChooseReaderTypeEllisis", resourceCulture);
            }
        }
        
        public static string ChooseRelay {
            get {
                return ResourceManager.GetString("ChooseRelay", resourceCulture);
            }
        }
        
        public static string ChooseRelayNoEllipsis {
            get {
                return ResourceManager.GetString("ChooseRelayNoEllipsis", resourceCulture);
            }
        }
        
        public static string ChooseReport {
            get {
                return ResourceManager.GetString("ChooseReport", resourceCulture);
            }
        }
        
        public static string ChooseSchedule {
            get {
                return ResourceManager.GetString("ChooseSchedule", resourceCulture);
            }
        }
        
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string CloseAllTabs {
            get {
                return ResourceManager.GetString("CloseAllTabs", resourceCulture);
            }
        }
        
        public static string CloseOtherTabs {
            get {
                return ResourceManager.GetString("CloseOtherTabs", resourceCulture);
            }
        }
        
        public static string CloseTab {
            get {
                return ResourceManager.GetString("CloseTab", resourceCulture);
            }
        }
        
        public static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }
        
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        public static string CollapseAll {
            get {
                return ResourceManager.GetString("CollapseAll", resourceCulture);
            }
        }
        
        public static string ColonCharacter {
            get {
                return ResourceManager.GetString("ColonCharacter", resourceCulture);
            }
        }
        
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        public static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }
        
        public static string CommunicationError {
            get {
                return ResourceManager.GetString("CommunicationError", resourceCulture);
            }
        }
        
        public static string CommunicationPort {
            get {
                return ResourceManager.GetString("CommunicationPort", resourceCulture);
            }
        }
        
        public static string CommunicationPortAlreadyUsed {
            get {
                return ResourceManager.GetString("CommunicationPortAlreadyUsed", resourceCulture);
            }
        }
        
        public static string Completed {
            get {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }
        
        public static string Component {
            get {
                return ResourceManager.GetString("Component", resourceCulture);
            }
        }
        
        public static string ComponentReport {
            get {
                return ResourceManager.GetString("ComponentReport", resourceCulture);
            }
        }
        
        public static string ComponentReportButtonText {
            get {
                return ResourceManager.GetString("ComponentReportButtonText", resourceCulture);
            }
        }
        
        public static string ComponentReportTitle {
            get {
                return ResourceManager.GetString("ComponentReportTitle", resourceCulture);
            }
        }
        
        public static string ComponentWillBeRemoved {
            get {
                return ResourceManager.GetString("ComponentWillBeRemoved", resourceCulture);
            }
        }
        
        public static string ComponentWillBeRemovedDescription {
            get {
                return ResourceManager.GetString("ComponentWillBeRemovedDescription", resourceCulture);
            }
        }
        
        public static string Components {
            get {
                return ResourceManager.GetString("Components", resourceCulture);
            }
        }
        
        public static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        public static string ConfirmNewPassword {
            get {
                return ResourceManager.GetString("ConfirmNewPassword", resourceCulture);
            }
        }
        
        public static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        public static string ConnectPPD {
            get {
                return ResourceManager.GetString("ConnectPPD", resourceCulture);
            }
        }
        
        public static string ConnectionColon {
            get {
                return ResourceManager.GetString("ConnectionColon", resourceCulture);
            }
        }
        
        public static string ConnectionFailed {
            get {
                return ResourceManager.GetString("ConnectionFailed", resourceCulture);
            }
        }
        
        public static string ConnectionInformation {
            get {
                return ResourceManager.GetString("ConnectionInformation", resourceCulture);
            }
        }
        
        public static string ConnectionName {
            get {
                return ResourceManager.GetString("ConnectionName", resourceCulture);
            }
        }
        
        public static string ConnectionPortRangeValidation {
            get {
                return ResourceManager.GetString("ConnectionPortRangeValidation", resourceCulture);
            }
        }
        
        public static string Connections {
            get {
                return ResourceManager.GetString("Connections", resourceCulture);
            }
        }
        
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        public static string Controller {
            get {
                return ResourceManager.GetString("Controller", resourceCulture);
            }
        }
        
        public static string ControllerColon {
            get {
                return ResourceManager.GetString("ControllerColon", resourceCulture);
            }
        }
        
        public static string ControllerCurrentVersion {
            get {
                return ResourceManager.GetString("ControllerCurrentVersion", resourceCulture);
            }
        }
        
        public static string ControllerFullStatus {
            get {
                return ResourceManager.GetString("ControllerFullStatus", resourceCulture);
            }
        }
        
        public static string ControllerInformation {
            get {
                return ResourceManager.GetString("ControllerInformation", resourceCulture);
            }
        }
        
        public static string ControllerLoopBaudRate {
            get {
                return ResourceManager.GetString("ControllerLoopBaudRate", resourceCulture);
            }
        }
        
        public static string ControllerName {
            get {
                return ResourceManager.GetString("ControllerName", resourceCulture);
            }
        }
        
        public static string ControllerNameRequired {
            get {
                return ResourceManager.GetString("ControllerNameRequired", resourceCulture);
            }
        }
        
        public static string ControllerSubType {
            get {
                return ResourceManager.GetString("ControllerSubType", resourceCulture);
            }
        }
        
        public static string ControllerType {
            get {
                return ResourceManager.GetString("ControllerType", resourceCulture);
            }
        }
        
        public static string Controllers {
            get {
                return ResourceManager.GetString("Controllers", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string CouldNotConnectToServer {
            get {
                return ResourceManager.GetString("CouldNotConnectToServer", resourceCulture);
            }
        }
        
        public static string CountAuto {
            get {
                return ResourceManager.GetString("CountAuto", resourceCulture);
            }
        }
        
        public static string CountExpired {
            get {
                return ResourceManager.GetString("CountExpired", resourceCulture);
            }
        }
        
        public static string CountReach {
            get {
                return ResourceManager.GetString("CountReach", resourceCulture);
            }
        }
        
        public static string CountReachColon {
            get {
                return ResourceManager.GetString("CountReachColon", resourceCulture);
            }
        }
        
        public static string CountState {
            get {
                return ResourceManager.GetString("CountState", resourceCulture);
            }
        }
        
        public static string CountValue {
            get {
                return ResourceManager.GetString("CountValue", resourceCulture);
            }
        }
        
        public static string Counter {
            get {
                return ResourceManager.GetString("Counter", resourceCulture);
            }
        }
        
        public static string CreateFile {
            get {
                return ResourceManager.GetString("CreateFile", resourceCulture);
            }
        }
        
        public static string CreationDate {
            get {
                return ResourceManager.GetString("CreationDate", resourceCulture);
            }
        }
        
        public static string CredentialContainer {
            get {
                return ResourceManager.GetString("CredentialContainer", resourceCulture);
            }
        }
        
        public static string Crop {
            get {
                return ResourceManager.GetString("Crop", resourceCulture);
            }
        }
        
        public static string CurrentAccount {
            get {
                return ResourceManager.GetString("CurrentAccount", resourceCulture);
            }
        }
        
        public static string CurrentTemporaryPassword {
            get {
                return ResourceManager.GetString("CurrentTemporaryPassword", resourceCulture);
            }
        }
        
        public static string CustomBarcode {
            get {
                return ResourceManager.GetString("CustomBarcode", resourceCulture);
            }
        }
        
        public static string CustomReportButtonText {
            get {
                return ResourceManager.GetString("CustomReportButtonText", resourceCulture);
            }
        }
        
        public static string CustomReportTitle {
            get {
                return ResourceManager.GetString("CustomReportTitle", resourceCulture);
            }
        }
        
        public static string Customize {
            get {
                return ResourceManager.GetString("Customize", resourceCulture);
            }
        }
        
        public static string Daily {
            get {
                return ResourceManager.GetString("Daily", resourceCulture);
            }
        }
        
        public static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DateCannotBeInPast {
            get {
                return ResourceManager.GetString("DateCannotBeInPast", resourceCulture);
            }
        }
        
        public static string DateTime {
            get {
                return ResourceManager.GetString("DateTime", resourceCulture);
            }
        }
        
        public static string DeactivateRelay {
            get {
                return ResourceManager.GetString("DeactivateRelay", resourceCulture);
            }
        }
        
        public static string DeactivateRelayAfter {
            get {
                return ResourceManager.GetString("DeactivateRelayAfter", resourceCulture);
            }
        }
        
        public static string DeactivateRelayDate {
            get {
                return ResourceManager.GetString("DeactivateRelayDate", resourceCulture);
            }
        }
        
        public static string DefaultDoubleClickAction {
            get {
                return ResourceManager.GetString("DefaultDoubleClickAction", resourceCulture);
            }
        }
        
        public static string DefaultFromSever {
            get {
                return ResourceManager.GetString("DefaultFromSever", resourceCulture);
            }
        }
        
        public static string DefaultIpAddress {
            get {
                return ResourceManager.GetString("DefaultIpAddress", resourceCulture);
            }
        }
        
        public static string Define {
            get {
                return ResourceManager.GetString("Define", resourceCulture);
            }
        }
        
        public static string DefineFilters {
            get {
                return ResourceManager.GetString("DefineFilters", resourceCulture);
            }
        }
        
        public static string Delay {
            get {
                return ResourceManager.GetString("Delay", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteAction {
            get {
                return ResourceManager.GetString("DeleteAction", resourceCulture);
            }
        }
        
        public static string DeleteActionWhenExpired {
            get {
                return ResourceManager.GetString("DeleteActionWhenExpired", resourceCulture);
            }
        }
        
        public static string DeleteConnection {
            get {
                return ResourceManager.GetString("DeleteConnection", resourceCulture);
            }
        }
        
        public static string DeleteController {
            get {
                return ResourceManager.GetString("DeleteController", resourceCulture);
            }
        }
        
        public static string DeleteControllerConfirmation {
            get {
                return ResourceManager.GetString("DeleteControllerConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteDoor {
            get {
                return ResourceManager.GetString("DeleteDoor", resourceCulture);
            }
        }
        
        public static string DeleteDoorConfirmation {
            get {
                return ResourceManager.GetString("DeleteDoorConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteEnrollment {
            get {
                return ResourceManager.GetString("DeleteEnrollment", resourceCulture);
            }
        }
        
        public static string DeleteEnrollmentConfirmation {
            get {
                return ResourceManager.GetString("DeleteEnrollmentConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteHIDUser {
            get {
                return ResourceManager.GetString("DeleteHIDUser", resourceCulture);
            }
        }
        
        public static string FG {
            get {
                return ResourceManager.GetString("FG", resourceCulture);
            }
        }
        
        public static string FailureInNameResolution {
            get {
                return ResourceManager.GetString("FailureInNameResolution", resourceCulture);
            }
        }
        
        public static string FieldMandatory {
            get {
                return ResourceManager.GetString("FieldMandatory", resourceCulture);
            }
        }
        
        public static string FileAlreadyOpenPleaseClose {
            get {
                return ResourceManager.GetString("FileAlreadyOpenPleaseClose", resourceCulture);
            }
        }
        
        public static string FileCannotBeOpened {
            get {
                return ResourceManager.GetString("FileCannotBeOpened", resourceCulture);
            }
        }
        
        public static string FileLargeErrorMessage {
            get {
                return ResourceManager.GetString("FileLargeErrorMessage", resourceCulture);
            }
        }
        
        public static string FileSize {
            get {
                return ResourceManager.GetString("FileSize", resourceCulture);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string FilterSelection {
            get {
                return ResourceManager.GetString("FilterSelection", resourceCulture);
            }
        }
        
        public static string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        public static string Finished {
            get {
                return ResourceManager.GetString("Finished", resourceCulture);
            }
        }
        
        public static string Firmware {
            get {
                return ResourceManager.GetString("Firmware", resourceCulture);
            }
        }
        
        public static string FirstPersonIn {
            get {
                return ResourceManager.GetString("FirstPersonIn", resourceCulture);
            }
        }
        
        public static string FloorGroup {
            get {
                return ResourceManager.GetString("FloorGroup", resourceCulture);
            }
        }
        
        public static string ForAccessDeniedByTenants {
            get {
                return ResourceManager.GetString("ForAccessDeniedByTenants", resourceCulture);
            }
        }
        
        public static string ForAccessGrantedByTenants {
            get {
                return ResourceManager.GetString("ForAccessGrantedByTenants", resourceCulture);
            }
        }
        
        public static string ForAuxiliaryRelayByTenants {
            get {
                return ResourceManager.GetString("ForAuxiliaryRelayByTenants", resourceCulture);
            }
        }
        
        public static string Format {
            get {
                return ResourceManager.GetString("Format", resourceCulture);
            }
        }
        
        public static string FormattedCardNumber {
            get {
                return ResourceManager.GetString("FormattedCardNumber", resourceCulture);
            }
        }
        
        public static string Frequency {
            get {
                return ResourceManager.GetString("Frequency", resourceCulture);
            }
        }
        
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        public static string FullName {
            get {
                return ResourceManager.GetString("FullName", resourceCulture);
            }
        }
        
        public static string FullScreen {
            get {
                return ResourceManager.GetString("FullScreen", resourceCulture);
            }
        }
        
        public static string FullStatus {
            get {
                return ResourceManager.GetString("FullStatus", resourceCulture);
            }
        }
        
        public static string FullscreenExit {
            get {
                return ResourceManager.GetString("FullscreenExit", resourceCulture);
            }
        }
        
        public static string FunctionalityIsNotInstalled {
            get {
                return ResourceManager.GetString("FunctionalityIsNotInstalled", resourceCulture);
            }
        }
        
        public static string Gateway {
            get {
                return ResourceManager.GetString("Gateway", resourceCulture);
            }
        }
        
        public static string GatewayColon {
            get {
                return ResourceManager.GetString("GatewayColon", resourceCulture);
            }
        }
        
        public static string GatewayName {
            get {
                return ResourceManager.GetString("GatewayName", resourceCulture);
            }
        }
        
        public static string GatewayOrSite {
            get {
                return ResourceManager.GetString("GatewayOrSite", resourceCulture);
            }
        }
        
        public static string GatewayRouter {
            get {
                return ResourceManager.GetString("GatewayRouter", resourceCulture);
            }
        }
        
        public static string GatewaySite {
            get {
                return ResourceManager.GetString("GatewaySite", resourceCulture);
            }
        }
        
        public static string GatheringInformationPleaseWait {
            get {
                return ResourceManager.GetString("GatheringInformationPleaseWait", resourceCulture);
            }
        }
        
        public static string GracePeriod {
            get {
                return ResourceManager.GetString("GracePeriod", resourceCulture);
            }
        }
        
        public static string GuardTour {
            get {
                return ResourceManager.GetString("GuardTour", resourceCulture);
            }
        }
        
        public static string HID {
            get {
                return ResourceManager.GetString("HID", resourceCulture);
            }
        }
        
        public static string HIDMobileAccess {
            get {
                return ResourceManager.GetString("HIDMobileAccess", resourceCulture);
            }
        }
        
        public static string HardReset {
            get {
                return ResourceManager.GetString("HardReset", resourceCulture);
            }
        }
        
        public static string HardwareSetup {
            get {
                return ResourceManager.GetString("HardwareSetup", resourceCulture);
            }
        }
        
        public static string HeaterRelayKit {
            get {
                return ResourceManager.GetString("HeaterRelayKit", resourceCulture);
            }
        }
        
        public static string HideFromListDoNotDisturb {
            get {
                return ResourceManager.GetString("HideFromListDoNotDisturb", resourceCulture);
            }
        }
        
        public static string Hol1 {
            get {
                return ResourceManager.GetString("Hol1", resourceCulture);
            }
        }
        
        public static string Hol2 {
            get {
                return ResourceManager.GetString("Hol2", resourceCulture);
            }
        }
        
        public static string Hol3 {
            get {
                return ResourceManager.GetString("Hol3", resourceCulture);
            }
        }
        
        public static string Hol4 {
            get {
                return ResourceManager.GetString("Hol4", resourceCulture);
            }
        }
        
        public static string HolType {
            get {
                return ResourceManager.GetString("HolType", resourceCulture);
            }
        }
        
        public static string Holiday {
            get {
                return ResourceManager.GetString("Holiday", resourceCulture);
            }
        }
        
        public static string Holiday1 {
            get {
                return ResourceManager.GetString("Holiday1", resourceCulture);
            }
        }
        
        public static string Holiday2 {
            get {
                return ResourceManager.GetString("Holiday2", resourceCulture);
            }
        }
        
        public static string Holiday3 {
            get {
                return ResourceManager.GetString("Holiday3", resourceCulture);
            }
        }
        
        public static string Holiday4 {
            get {
                return ResourceManager.GetString("Holiday4", resourceCulture);
            }
        }
        
        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        public static string Hrs {
            get {
                return ResourceManager.GetString("Hrs", resourceCulture);
            }
        }
        
        public static string I1 {
            get {
                return ResourceManager.GetString("I1", resourceCulture);
            }
        }
        
        public static string I2O {
            get {
                return ResourceManager.GetString("I2O", resourceCulture);
            }
        }
        
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        public static string IDEmptyErrorMessage {
            get {
                return ResourceManager.GetString("IDEmptyErrorMessage", resourceCulture);
            }
        }
        
        public static string IDFormatErrorMessage {
            get {
                return ResourceManager.GetString("IDFormatErrorMessage", resourceCulture);
            }
        }
        
        public static string IDLength {
            get {
                return ResourceManager.GetString("IDLength", resourceCulture);
            }
        }
        
        public static string IDRangeErrorMessage {
            get {
                return ResourceManager.GetString("IDRangeErrorMessage", resourceCulture);
            }
        }
        
        public static string IDTakenErrorMessage {
            get {
                return ResourceManager.GetString("IDTakenErrorMessage", resourceCulture);
            }
        }
        
        public static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }
        
        public static string IPAddressDomainName {
            get {
                return ResourceManager.GetString("IPAddressDomainName", resourceCulture);
            }
        }
        
        public static string IPKT400 {
            get {
                return ResourceManager.GetString("IPKT400", resourceCulture);
            }
        }
        
        public static string IPKTES {
            get {
                return ResourceManager.GetString("IPKTES", resourceCulture);
            }
        }
        
        public static string IPKTONE {
            get {
                return ResourceManager.GetString("IPKTONE", resourceCulture);
            }
        }
        
        public static string IPKTTWO {
            get {
                return ResourceManager.GetString("IPKTTWO", resourceCulture);
            }
        }
        
        public static string IPconfiguration {
            get {
                return ResourceManager.GetString("IPconfiguration", resourceCulture);
            }
        }
        
        public static string ImageFiles {
            get {
                return ResourceManager.GetString("ImageFiles", resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        public static string ImportCardholderTitle {
            get {
                return ResourceManager.GetString("ImportCardholderTitle", resourceCulture);
            }
        }
        
        public static string ImportCompleted {
            get {
                return ResourceManager.GetString("ImportCompleted", resourceCulture);
            }
        }
        
        public static string ImportLargeImageErrorMessage {
            get {
                return ResourceManager.GetString("ImportLargeImageErrorMessage", resourceCulture);
            }
        }
        
        public static string ImportPhoto {
            get {
                return ResourceManager.GetString("ImportPhoto", resourceCulture);
            }
        }
        
        public static string ImportProgressMessage {
            get {
                return ResourceManager.GetString("ImportProgressMessage", resourceCulture);
            }
        }
        
        public static string ImportStop {
            get {
                return ResourceManager.GetString("ImportStop", resourceCulture);
            }
        }
        
        public static string ImportStopDescription {
            get {
                return ResourceManager.GetString("ImportStopDescription", resourceCulture);
            }
        }
        
        public static string ImportTableHeader {
            get {
                return ResourceManager.GetString("ImportTableHeader", resourceCulture);
            }
        }
        
        public static string In {
            get {
                return ResourceManager.GetString("In", resourceCulture);
            }
        }
        
        public static string InAlphabeticalOrder {
            get {
                return ResourceManager.GetString("InAlphabeticalOrder", resourceCulture);
            }
        }
        
        public static string Include {
            get {
                return ResourceManager.GetString("Include", resourceCulture);
            }
        }
        
        public static string InitializeAccessPort {
            get {
                return ResourceManager.GetString("InitializeAccessPort", resourceCulture);
            }
        }
        
        public static string Input {
            get {
                return ResourceManager.GetString("Input", resourceCulture);
            }
        }
        
        public static string InputColon {
            get {
                return ResourceManager.GetString("InputColon", resourceCulture);
            }
        }
        
        public static string InputContinuousSupervision {
            get {
                return ResourceManager.GetString("InputContinuousSupervision", resourceCulture);
            }
        }
        
        public static string InputName {
            get {
                return ResourceManager.GetString("InputName", resourceCulture);
            }
        }
        
        public static string InputNoSupervisionTemporarily {
            get {
                return ResourceManager.GetString("InputNoSupervisionTemporarily", resourceCulture);
            }
        }
        
        public static string InputNormal {
            get {
                return ResourceManager.GetString("InputNormal", resourceCulture);
            }
        }
        
        public static string InputNosupervision {
            get {
                return ResourceManager.GetString("InputNosupervision", resourceCulture);
            }
        }
        
        public static string Inputs {
            get {
                return ResourceManager.GetString("Inputs", resourceCulture);
            }
        }
        
        public static string Install {
            get {
                return ResourceManager.GetString("Install", resourceCulture);
            }
        }
        
        public static string InstallVideoDrivers {
            get {
                return ResourceManager.GetString("InstallVideoDrivers", resourceCulture);
            }
        }
        
        public static string InstallVideoDriversTitle {
            get {
                return ResourceManager.GetString("InstallVideoDriversTitle", resourceCulture);
            }
        }
        
        public static string Interval {
            get {
                return ResourceManager.GetString("Interval", resourceCulture);
            }
        }
        
        public static string Intervals {
            get {
                return ResourceManager.GetString("Intervals", resourceCulture);
            }
        }
        
        public static string IntervalsDeleteText {
            get {
                return ResourceManager.GetString("IntervalsDeleteText", resourceCulture);
            }
        }
        
        public static string Intrusion {
            get {
                return ResourceManager.GetString("Intrusion", resourceCulture);
            }
        }
        
        public static string IntrusionComponents {
            get {
                return ResourceManager.GetString("IntrusionComponents", resourceCulture);
            }
        }
        
        public static string IntrusionPanels {
            get {
                return ResourceManager.GetString("IntrusionPanels", resourceCulture);
            }
        }
        
        public static string Invalid {
            get {
                return ResourceManager.GetString("Invalid", resourceCulture);
            }
        }
        
        public static string InvalidCSVFile {
            get {
                return ResourceManager.GetString("InvalidCSVFile", resourceCulture);
            }
        }
        
        public static string InvalidCards {
            get {
                return ResourceManager.GetString("InvalidCards", resourceCulture);
            }
        }
        
        public static string InvalidCurrentPassword {
            get {
                return ResourceManager.GetString("InvalidCurrentPassword", resourceCulture);
            }
        }
        
        public static string InvalidDoubleSwipeActionTempoDelayTime {
            get {
                return ResourceManager.GetString("InvalidDoubleSwipeActionTempoDelayTime", resourceCulture);
            }
        }
        
        public static string InvalidEmailErrorMessage {
            get {
                return ResourceManager.GetString("InvalidEmailErrorMessage", resourceCulture);
            }
        }
        
        public static string InvalidField {
            get {
                return ResourceManager.GetString("InvalidField", resourceCulture);
            }
        }
        
        public static string InvalidIpAddressErrorMessage {
            get {
                return ResourceManager.GetString("InvalidIpAddressErrorMessage", resourceCulture);
            }
        }
        
        public static string InvalidMacAddressErrorMEssage {
            get {
                return ResourceManager.GetString("InvalidMacAddressErrorMEssage", resourceCulture);
            }
        }
        
        public static string InvalidNewPassword {
            get {
                return ResourceManager.GetString("InvalidNewPassword", resourceCulture);
            }
        }
        
        public static string InvalidSerialNumber {
            get {
                return ResourceManager.GetString("InvalidSerialNumber", resourceCulture);
            }
        }
        
        public static string InvalidShuntTimer18 {
            get {
                return ResourceManager.GetString("InvalidShuntTimer18", resourceCulture);
            }
        }
        
        public static string InvalidShuntTimer9 {
            get {
                return ResourceManager.GetString("InvalidShuntTimer9", resourceCulture);
            }
        }
        
        public static string InvalidSubnetMaskErrorMessage {
            get {
                return ResourceManager.GetString("InvalidSubnetMaskErrorMessage", resourceCulture);
            }
        }
        
        public static string InvalidTripleSwipeActionTempoDelayTime {
            get {
                return ResourceManager.GetString("InvalidTripleSwipeActionTempoDelayTime", resourceCulture);
            }
        }
        
        public static string Invitations {
            get {
                return ResourceManager.GetString("Invitations", resourceCulture);
            }
        }
        
        public static string IoSmartReaderSN {
            get {
                return ResourceManager.GetString("IoSmartReaderSN", resourceCulture);
            }
        }
        
        public static string IpLink {
            get {
                return ResourceManager.GetString("IpLink", resourceCulture);
            }
        }
        
        public static string IssueCredential {
            get {
                return ResourceManager.GetString("IssueCredential", resourceCulture);
            }
        }
        
        public static string KT100 {
            get {
                return ResourceManager.GetString("KT100", resourceCulture);
            }
        }
        
        public static string KT200 {
            get {
                return ResourceManager.GetString("KT200", resourceCulture);
            }
        }
        
        public static string KT300 {
            get {
                return ResourceManager.GetString("KT300", resourceCulture);
            }
        }
        
        public static string KT400 {
            get {
                return ResourceManager.GetString("KT400", resourceCulture);
            }
        }
        
        public static string KT400_KT4 {
            get {
                return ResourceManager.GetString("KT400_KT4", resourceCulture);
            }
        }
        
        public static string KT401 {
            get {
                return ResourceManager.GetString("KT401", resourceCulture);
            }
        }
        
        public static string KTES {
            get {
                return ResourceManager.GetString("KTES", resourceCulture);
            }
        }
        
        public static string KTFOUR {
            get {
                return ResourceManager.GetString("KTFOUR", resourceCulture);
            }
        }
        
        public static string KTONE {
            get {
                return ResourceManager.GetString("KTONE", resourceCulture);
            }
        }
        
        public static string KTOneEnrollmentWizard {
            get {
                return ResourceManager.GetString("KTOneEnrollmentWizard", resourceCulture);
            }
        }
        
        public static string KTTWO {
            get {
                return ResourceManager.GetString("KTTWO", resourceCulture);
            }
        }
        
        public static string KTTwoEnrollmentWizard {
            get {
                return ResourceManager.GetString("KTTwoEnrollmentWizard", resourceCulture);
            }
        }
        
        public static string KT_IP {
            get {
                return ResourceManager.GetString("KT_IP", resourceCulture);
            }
        }
        
        public static string KT_Lite {
            get {
                return ResourceManager.GetString("KT_Lite", resourceCulture);
            }
        }
        
        public static string KT_NCC {
            get {
                return ResourceManager.GetString("KT_NCC", resourceCulture);
            }
        }
        
        public static string Keypad {
            get {
                return ResourceManager.GetString("Keypad", resourceCulture);
            }
        }
        
        public static string KeypadCode {
            get {
                return ResourceManager.GetString("KeypadCode", resourceCulture);
            }
        }
        
        public static string KeypadKey {
            get {
                return ResourceManager.GetString("KeypadKey", resourceCulture);
            }
        }
        
        public static string KeypadType {
            get {
                return ResourceManager.GetString("KeypadType", resourceCulture);
            }
        }
        
        public static string Kt200FirmwareMessage {
            get {
                return ResourceManager.GetString("Kt200FirmwareMessage", resourceCulture);
            }
        }
        
        public static string LDAPOperator {
            get {
                return ResourceManager.GetString("LDAPOperator", resourceCulture);
            }
        }
        
        public static string LEDs {
            get {
                return ResourceManager.GetString("LEDs", resourceCulture);
            }
        }
        
        public static string Last24Hours {
            get {
                return ResourceManager.GetString("Last24Hours", resourceCulture);
            }
        }
        
        public static string Last5Days {
            get {
                return ResourceManager.GetString("Last5Days", resourceCulture);
            }
        }
        
        public static string Last72Hours {
            get {
                return ResourceManager.GetString("Last72Hours", resourceCulture);
            }
        }
        
        public static string Last7Days {
            get {
                return ResourceManager.GetString("Last7Days", resourceCulture);
            }
        }
        
        public static string LastAccessToThisDoor {
            get {
                return ResourceManager.GetString("LastAccessToThisDoor", resourceCulture);
            }
        }
        
        public static string LastModificationDate {
            get {
                return ResourceManager.GetString("LastModificationDate", resourceCulture);
            }
        }
        
        public static string LastTransactions {
            get {
                return ResourceManager.GetString("LastTransactions", resourceCulture);
            }
        }
        
        public static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        public static string LicensesUsed {
            get {
                return ResourceManager.GetString("LicensesUsed", resourceCulture);
            }
        }
        
        public static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }
        
        public static string LinkAnotherTenant {
            get {
                return ResourceManager.GetString("LinkAnotherTenant", resourceCulture);
            }
        }
        
        public static string LinkCardholder {
            get {
                return ResourceManager.GetString("LinkCardholder", resourceCulture);
            }
        }
        
        public static string LinkTenant {
            get {
                return ResourceManager.GetString("LinkTenant", resourceCulture);
            }
        }
        
        public static string ListControllers {
            get {
                return ResourceManager.GetString("ListControllers", resourceCulture);
            }
        }
        
        public static string LiveVideo {
            get {
                return ResourceManager.GetString("LiveVideo", resourceCulture);
            }
        }
        
        public static string Local {
            get {
                return ResourceManager.GetString("Local", resourceCulture);
            }
        }
        
        public static string LocalEmailMessage {
            get {
                return ResourceManager.GetString("LocalEmailMessage", resourceCulture);
            }
        }
        
        public static string Lock {
            get {
                return ResourceManager.GetString("Lock", resourceCulture);
            }
        }
        
        public static string LockDoorAfter {
            get {
                return ResourceManager.GetString("LockDoorAfter", resourceCulture);
            }
        }
        
        public static string LockDoorDate {
            get {
                return ResourceManager.GetString("LockDoorDate", resourceCulture);
            }
        }
        
        public static string LockInformation {
            get {
                return ResourceManager.GetString("LockInformation", resourceCulture);
            }
        }
        
        public static string LockingHardware {
            get {
                return ResourceManager.GetString("LockingHardware", resourceCulture);
            }
        }
        
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        public static string LoginName {
            get {
                return ResourceManager.GetString("LoginName", resourceCulture);
            }
        }
        
        public static string LoopResponseTime {
            get {
                return ResourceManager.GetString("LoopResponseTime", resourceCulture);
            }
        }
        
        public static string LostStolen {
            get {
                return ResourceManager.GetString("LostStolen", resourceCulture);
            }
        }
        
        public static string MACAdress {
            get {
                return ResourceManager.GetString("MACAdress", resourceCulture);
            }
        }
        
        public static string Manage {
            get {
                return ResourceManager.GetString("Manage", resourceCulture);
            }
        }
        
        public static string MandatoryField {
            get {
                return ResourceManager.GetString("MandatoryField", resourceCulture);
            }
        }
        
        public static string ManualCardCount {
            get {
                return ResourceManager.GetString("ManualCardCount", resourceCulture);
            }
        }
        
        public static string ManualOperation {
            get {
                return ResourceManager.GetString("ManualOperation", resourceCulture);
            }
        }
        
        public static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        public static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        public static string MapColon {
            get {
                return ResourceManager.GetString("MapColon", resourceCulture);
            }
        }
        
        public static string Maps {
            get {
                return ResourceManager.GetString("Maps", resourceCulture);
            }
        }
        
        public static string MaxImageSize {
            get {
                return ResourceManager.GetString("MaxImageSize", resourceCulture);
            }
        }
        
        public static string MaxShuntDelay {
            get {
                return ResourceManager.GetString("MaxShuntDelay", resourceCulture);
            }
        }
        
        public static string MaxTabsErrorDescription {
            get {
                return ResourceManager.GetString("MaxTabsErrorDescription", resourceCulture);
            }
        }
        
        public static string MaxTabsErrorTitle {
            get {
                return ResourceManager.GetString("MaxTabsErrorTitle", resourceCulture);
            }
        }
        
        public static string MaxWebLicensesException {
            get {
                return ResourceManager.GetString("MaxWebLicensesException", resourceCulture);
            }
        }
        
        public static string Maximize {
            get {
                return ResourceManager.GetString("Maximize", resourceCulture);
            }
        }
        
        public static string MaximumCardUsage {
            get {
                return ResourceManager.GetString("MaximumCardUsage", resourceCulture);
            }
        }
        
        public static string MaximumValueIs24 {
            get {
                return ResourceManager.GetString("MaximumValueIs24", resourceCulture);
            }
        }
        
        public static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        public static string Minimize {
            get {
                return ResourceManager.GetString("Minimize", resourceCulture);
            }
        }
        
        public static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        public static string MobileApp {
            get {
                return ResourceManager.GetString("MobileApp", resourceCulture);
            }
        }
        
        public static string MobileDevices {
            get {
                return ResourceManager.GetString("MobileDevices", resourceCulture);
            }
        }
        
        public static string MobileID {
            get {
                return ResourceManager.GetString("MobileID", resourceCulture);
            }
        }
        
        public static string MobileIdAlreadyIssuedError {
            get {
                return ResourceManager.GetString("MobileIdAlreadyIssuedError", resourceCulture);
            }
        }
        
        public static string MobilePhoneData {
            get {
                return ResourceManager.GetString("MobilePhoneData", resourceCulture);
            }
        }
        
        public static string Mode {
            get {
                return ResourceManager.GetString("Mode", resourceCulture);
            }
        }
        
        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        public static string Modem {
            get {
                return ResourceManager.GetString("Modem", resourceCulture);
            }
        }
        
        public static string ModificationCount {
            get {
                return ResourceManager.GetString("ModificationCount", resourceCulture);
            }
        }
        
        public static string ModificationDate {
            get {
                return ResourceManager.GetString("ModificationDate", resourceCulture);
            }
        }
        
        public static string Modules {
            get {
                return ResourceManager.GetString("Modules", resourceCulture);
            }
        }
        
        public static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        public static string MonitoringSchedule {
            get {
                return ResourceManager.GetString("MonitoringSchedule", resourceCulture);
            }
        }
        
        public static string Monthly {
            get {
                return ResourceManager.GetString("Monthly", resourceCulture);
            }
        }
        
        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        public static string MostRecent {
            get {
                return ResourceManager.GetString("MostRecent", resourceCulture);
            }
        }
        
        public static string MultiSwipe {
            get {
                return ResourceManager.GetString("MultiSwipe", resourceCulture);
            }
        }
        
        public static string MustEnterAMailAddress {
            get {
                return ResourceManager.GetString("MustEnterAMailAddress", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NameEmptyErrorMessage {
            get {
                return ResourceManager.GetString("NameEmptyErrorMessage", resourceCulture);
            }
        }
        
        public static string NameRangeErrorMessage {
            get {
                return ResourceManager.GetString("NameRangeErrorMessage", resourceCulture);
            }
        }
        
        public static string NameRequired {
            get {
                return ResourceManager.GetString("NameRequired", resourceCulture);
            }
        }
        
        public static string NewConnection {
            get {
                return ResourceManager.GetString("NewConnection", resourceCulture);
            }
        }
        
        public static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        public static string NewSite {
            get {
                return ResourceManager.GetString("NewSite", resourceCulture);
            }
        }
        
        public static string NewTab {
            get {
                return ResourceManager.GetString("NewTab", resourceCulture);
            }
        }
        
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NoAccessLevelFound {
            get {
                return ResourceManager.GetString("NoAccessLevelFound", resourceCulture);
            }
        }
        
        public static string NoAdditionalAccessLevel {
            get {
                return ResourceManager.GetString("NoAdditionalAccessLevel", resourceCulture);
            }
        }
        
        public static string NoAdditionalAccessLevelNoDoorException {
            get {
                return ResourceManager.GetString("NoAdditionalAccessLevelNoDoorException", resourceCulture);
            }
        }
        
        public static string NoCamera {
            get {
                return ResourceManager.GetString("NoCamera", resourceCulture);
            }
        }
        
        public static string NoCardPrinted {
            get {
                return ResourceManager.GetString("NoCardPrinted", resourceCulture);
            }
        }
        
        public static string NoCardType {
            get {
                return ResourceManager.GetString("NoCardType", resourceCulture);
            }
        }
        
        public static string NoCardholderMessage {
            get {
                return ResourceManager.GetString("NoCardholderMessage", resourceCulture);
            }
        }
        
        public static string NoConnectionInSystem {
            get {
                return ResourceManager.GetString("NoConnectionInSystem", resourceCulture);
            }
        }
        
        public static string NoControllerInSystem {
            get {
                return ResourceManager.GetString("NoControllerInSystem", resourceCulture);
            }
        }
        
        public static string NoDataAvailable {
            get {
                return ResourceManager.GetString("NoDataAvailable", resourceCulture);
            }
        }
        
        public static string NoDeviceInSystem {
            get {
                return ResourceManager.GetString("NoDeviceInSystem", resourceCulture);
            }
        }
        
        public static string NoDoorExceptions {
            get {
                return ResourceManager.GetString("NoDoorExceptions", resourceCulture);
            }
        }
        
        public static string NoDoorExceptionsFound {
            get {
                return ResourceManager.GetString("NoDoorExceptionsFound", resourceCulture);
            }
        }
        
        public static string NoDoorInSystem {
            get {
                return ResourceManager.GetString("NoDoorInSystem", resourceCulture);
            }
        }
        
        public static string NoDoubleClickWarning {
            get {
                return ResourceManager.GetString("NoDoubleClickWarning", resourceCulture);
            }
        }
        
        public static string NoHolidaysInSystem {
            get {
                return ResourceManager.GetString("NoHolidaysInSystem", resourceCulture);
            }
        }
        
        public static string NoInputInSystem {
            get {
                return ResourceManager.GetString("NoInputInSystem", resourceCulture);
            }
        }
        
        public static string NoIntrusion {
            get {
                return ResourceManager.GetString("NoIntrusion", resourceCulture);
            }
        }
        
        public static string NoLastAccessDataAvailable {
            get {
                return ResourceManager.GetString("NoLastAccessDataAvailable", resourceCulture);
            }
        }
        
        public static string NoMapImage {
            get {
                return ResourceManager.GetString("NoMapImage", resourceCulture);
            }
        }
        
        public static string NoMapsInSystem {
            get {
                return ResourceManager.GetString("NoMapsInSystem", resourceCulture);
            }
        }
        
        public static string NoMultiSwipe {
            get {
                return ResourceManager.GetString("NoMultiSwipe", resourceCulture);
            }
        }
        
        public static string NoOperatorInSystem {
            get {
                return ResourceManager.GetString("NoOperatorInSystem", resourceCulture);
            }
        }
        
        public static string NoOptionsAvailable {
            get {
                return ResourceManager.GetString("NoOptionsAvailable", resourceCulture);
            }
        }
        
        public static string NoPartitions {
            get {
                return ResourceManager.GetString("NoPartitions", resourceCulture);
            }
        }
        
        public static string NoRelaysInSystem {
            get {
                return ResourceManager.GetString("NoRelaysInSystem", resourceCulture);
            }
        }
        
        public static string NoResultsFound {
            get {
                return ResourceManager.GetString("NoResultsFound", resourceCulture);
            }
        }
        
        public static string NoSecondaryAccessLevel {
            get {
                return ResourceManager.GetString("NoSecondaryAccessLevel", resourceCulture);
            }
        }
        
        public static string NoSitesInSystem {
            get {
                return ResourceManager.GetString("NoSitesInSystem", resourceCulture);
            }
        }
        
        public static string NoTenantsInSystem {
            get {
                return ResourceManager.GetString("NoTenantsInSystem", resourceCulture);
            }
        }
        
        public static string NoViews {
            get {
                return ResourceManager.GetString("NoViews", resourceCulture);
            }
        }
        
        public static string NoVirtualKeypads {
            get {
                return ResourceManager.GetString("NoVirtualKeypads", resourceCulture);
            }
        }
        
        public static string NoZones {
            get {
                return ResourceManager.GetString("NoZones", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NoneSelected {
            get {
                return ResourceManager.GetString("NoneSelected", resourceCulture);
            }
        }
        
        public static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        public static string NormalAndAbnormal {
            get {
                return ResourceManager.GetString("NormalAndAbnormal", resourceCulture);
            }
        }
        
        public static string NormalCondition {
            get {
                return ResourceManager.GetString("NormalCondition", resourceCulture);
            }
        }
        
        public static string Notifications {
            get {
                return ResourceManager.GetString("Notifications", resourceCulture);
            }
        }
        
        public static string NumberOfRingsBeforeAnswer {
            get {
                return ResourceManager.GetString("NumberOfRingsBeforeAnswer", resourceCulture);
            }
        }
        
        public static string NumberOfSelectedComponents {
            get {
                return ResourceManager.GetString("NumberOfSelectedComponents", resourceCulture);
            }
        }
        
        public static string Of {
            get {
                return ResourceManager.GetString("Of", resourceCulture);
            }
        }
        
        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        public static string Office {
            get {
                return ResourceManager.GetString("Office", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string OkGotIt {
            get {
                return ResourceManager.GetString("OkGotIt", resourceCulture);
            }
        }
        
        public static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        public static string OnDoorClosing {
            get {
                return ResourceManager.GetString("OnDoorClosing", resourceCulture);
            }
        }
        
        public static string OnDoorOpening {
            get {
                return ResourceManager.GetString("OnDoorOpening", resourceCulture);
            }
        }
        
        public static string OnScreenDisplay {
            get {
                return ResourceManager.GetString("OnScreenDisplay", resourceCulture);
            }
        }
        
        public static string OneAdditionalAccessLevelDefined {
            get {
                return ResourceManager.GetString("OneAdditionalAccessLevelDefined", resourceCulture);
            }
        }
        
        public static string OneDoorExceptionDefined {
            get {
                return ResourceManager.GetString("OneDoorExceptionDefined", resourceCulture);
            }
        }
        
        public static string OneNumberOfSelectedComponents {
            get {
                return ResourceManager.GetString("OneNumberOfSelectedComponents", resourceCulture);
            }
        }
        
        public static string OneSecondaryAccessLevelDefined {
            get {
                return ResourceManager.GetString("OneSecondaryAccessLevelDefined", resourceCulture);
            }
        }
        
        public static string OneTimeAccess {
            get {
                return ResourceManager.GetString("OneTimeAccess", resourceCulture);
            }
        }
        
        public static string OpenCamera {
            get {
                return ResourceManager.GetString("OpenCamera", resourceCulture);
            }
        }
        
        public static string OpenMode {
            get {
                return ResourceManager.GetString("OpenMode", resourceCulture);
            }
        }
        
        public static string OpenTime {
            get {
                return ResourceManager.GetString("OpenTime", resourceCulture);
            }
        }
        
        public static string Open_Image_File {
            get {
                return ResourceManager.GetString("Open_Image_File", resourceCulture);
            }
        }
        
        public static string Opened {
            get {
                return ResourceManager.GetString("Opened", resourceCulture);
            }
        }
        
        public static string OperatingMode {
            get {
                return ResourceManager.GetString("OperatingMode", resourceCulture);
            }
        }
        
        public static string OperationCap {
            get {
                return ResourceManager.GetString("OperationCap", resourceCulture);
            }
        }
        
        public static string Operations {
            get {
                return ResourceManager.GetString("Operations", resourceCulture);
            }
        }
        
        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        public static string OperatorDisabled {
            get {
                return ResourceManager.GetString("OperatorDisabled", resourceCulture);
            }
        }
        
        public static string OperatorExpired {
            get {
                return ResourceManager.GetString("OperatorExpired", resourceCulture);
            }
        }
        
        public static string OperatorName {
            get {
                return ResourceManager.GetString("OperatorName", resourceCulture);
            }
        }
        
        public static string OperatorSettings {
            get {
                return ResourceManager.GetString("OperatorSettings", resourceCulture);
            }
        }
        
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        public static string Or {
            get {
                return ResourceManager.GetString("Or", resourceCulture);
            }
        }
        
        public static string OsdpReaderIsDefined {
            get {
                return ResourceManager.GetString("OsdpReaderIsDefined", resourceCulture);
            }
        }
        
        public static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        public static string OutputDestination {
            get {
                return ResourceManager.GetString("OutputDestination", resourceCulture);
            }
        }
        
        public static string OverrideGatewayIpAddress {
            get {
                return ResourceManager.GetString("OverrideGatewayIpAddress", resourceCulture);
            }
        }
        
        public static string OverrideLockdown {
            get {
                return ResourceManager.GetString("OverrideLockdown", resourceCulture);
            }
        }
        
        public static string OverridePrivacy {
            get {
                return ResourceManager.GetString("OverridePrivacy", resourceCulture);
            }
        }
        
        public static string PINEnabled {
            get {
                return ResourceManager.GetString("PINEnabled", resourceCulture);
            }
        }
        
        public static string PanelColon {
            get {
                return ResourceManager.GetString("PanelColon", resourceCulture);
            }
        }
        
        public static string PartNumber {
            get {
                return ResourceManager.GetString("PartNumber", resourceCulture);
            }
        }
        
        public static string PartNumberBoxesOfCardsInventory {
            get {
                return ResourceManager.GetString("PartNumberBoxesOfCardsInventory", resourceCulture);
            }
        }
        
        public static string PartitionColon {
            get {
                return ResourceManager.GetString("PartitionColon", resourceCulture);
            }
        }
        
        public static string Partitions {
            get {
                return ResourceManager.GetString("Partitions", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PasswordSuccessfullyChanged {
            get {
                return ResourceManager.GetString("PasswordSuccessfullyChanged", resourceCulture);
            }
        }
        
        public static string PdfErrorWindows {
            get {
                return ResourceManager.GetString("PdfErrorWindows", resourceCulture);
            }
        }
        
        public static string PdfFiles {
            get {
                return ResourceManager.GetString("PdfFiles", resourceCulture);
            }
        }
        
        public static string PdfSuccess {
            get {
                return ResourceManager.GetString("PdfSuccess", resourceCulture);
            }
        }
        
        public static string Pending {
            get {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }
        
        public static string Period {
            get {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }
        
        public static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        public static string PhoneNumberEmptyErrorMessage {
            get {
                return ResourceManager.GetString("PhoneNumberEmptyErrorMessage", resourceCulture);
            }
        }
        
        public static string PhoneNumberInvalidErrorMessage {
            get {
                return ResourceManager.GetString("PhoneNumberInvalidErrorMessage", resourceCulture);
            }
        }
        
        public static string PhoneNumberValue {
            get {
                return ResourceManager.GetString("PhoneNumberValue", resourceCulture);
            }
        }
        
        public static string Photo {
            get {
                return ResourceManager.GetString("Photo", resourceCulture);
            }
        }
        
        public static string PhotoFileName {
            get {
                return ResourceManager.GetString("PhotoFileName", resourceCulture);
            }
        }
        
        public static string PictureDefined {
            get {
                return ResourceManager.GetString("PictureDefined", resourceCulture);
            }
        }
        
        public static string PictureName {
            get {
                return ResourceManager.GetString("PictureName", resourceCulture);
            }
        }
        
        public static string PictureVersion {
            get {
                return ResourceManager.GetString("PictureVersion", resourceCulture);
            }
        }
        
        public static string Pin {
            get {
                return ResourceManager.GetString("Pin", resourceCulture);
            }
        }
        
        public static string PinEmptyErrorMessage {
            get {
                return ResourceManager.GetString("PinEmptyErrorMessage", resourceCulture);
            }
        }
        
        public static string PinFormatErrorMessage {
            get {
                return ResourceManager.GetString("PinFormatErrorMessage", resourceCulture);
            }
        }
        
        public static string PinLength {
            get {
                return ResourceManager.GetString("PinLength", resourceCulture);
            }
        }
        
        public static string PinParameters {
            get {
                return ResourceManager.GetString("PinParameters", resourceCulture);
            }
        }
        
        public static string PinRangeErrorMessage {
            get {
                return ResourceManager.GetString("PinRangeErrorMessage", resourceCulture);
            }
        }
        
        public static string Play {
            get {
                return ResourceManager.GetString("Play", resourceCulture);
            }
        }
        
        public static string Playback {
            get {
                return ResourceManager.GetString("Playback", resourceCulture);
            }
        }
        
        public static string PlaybackExportFailedDescription {
            get {
                return ResourceManager.GetString("PlaybackExportFailedDescription", resourceCulture);
            }
        }
        
        public static string PlaybackExportFailedTitle {
            get {
                return ResourceManager.GetString("PlaybackExportFailedTitle", resourceCulture);
            }
        }
        
        public static string PlaybackExportFormatNotSupportedDescription {
            get {
                return ResourceManager.GetString("PlaybackExportFormatNotSupportedDescription", resourceCulture);
            }
        }
        
        public static string PlaybackExportFormatNotSupportedTitle {
            get {
                return ResourceManager.GetString("PlaybackExportFormatNotSupportedTitle", resourceCulture);
            }
        }
        
        public static string PleaseClickSelectComponentFromTheDropDownList {
            get {
                return ResourceManager.GetString("PleaseClickSelectComponentFromTheDropDownList", resourceCulture);
            }
        }
        
        public static string PleaseEnableAnotherExitReaderErrorMessage {
            get {
                return ResourceManager.GetString("PleaseEnableAnotherExitReaderErrorMessage", resourceCulture);
            }
        }
        
        public static string PleaseSelectAMobileDevice {
            get {
                return ResourceManager.GetString("PleaseSelectAMobileDevice", resourceCulture);
            }
        }
        
        public static string PleaseSelectAPartNumber {
            get {
                return ResourceManager.GetString("PleaseSelectAPartNumber", resourceCulture);
            }
        }
        
        public static string PleaseSelectAPartNumberAndAMobileDevice {
            get {
                return ResourceManager.GetString("PleaseSelectAPartNumberAndAMobileDevice", resourceCulture);
            }
        }
        
        public static string PleaseSelectAtLeastOneComponent {
            get {
                return ResourceManager.GetString("PleaseSelectAtLeastOneComponent", resourceCulture);
            }
        }
        
        public static string PleaseSelectOneDevice {
            get {
                return ResourceManager.GetString("PleaseSelectOneDevice", resourceCulture);
            }
        }
        
        public static string PleaseSelectOneIntrusionComponent {
            get {
                return ResourceManager.GetString("PleaseSelectOneIntrusionComponent", resourceCulture);
            }
        }
        
        public static string PleaseVerifyTheFieldsBelow {
            get {
                return ResourceManager.GetString("PleaseVerifyTheFieldsBelow", resourceCulture);
            }
        }
        
        public static string PlusSlashMinus {
            get {
                return ResourceManager.GetString("PlusSlashMinus", resourceCulture);
            }
        }
        
        public static string Pm {
            get {
                return ResourceManager.GetString("Pm", resourceCulture);
            }
        }
        
        public static string PointerPosition {
            get {
                return ResourceManager.GetString("PointerPosition", resourceCulture);
            }
        }
        
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        public static string PostalLock {
            get {
                return ResourceManager.GetString("PostalLock", resourceCulture);
            }
        }
        
        public static string PoweredByHattrix {
            get {
                return ResourceManager.GetString("PoweredByHattrix", resourceCulture);
            }
        }
        
        public static string PoweredByPelreria {
            get {
                return ResourceManager.GetString("PoweredByPelreria", resourceCulture);
            }
        }
        
        public static string PreAlarmDoorOpenedTooLong {
            get {
                return ResourceManager.GetString("PreAlarmDoorOpenedTooLong", resourceCulture);
            }
        }
        
        public static string PredefinedBarcode {
            get {
                return ResourceManager.GetString("PredefinedBarcode", resourceCulture);
            }
        }
        
        public static string PresetNotDeleted {
            get {
                return ResourceManager.GetString("PresetNotDeleted", resourceCulture);
            }
        }
        
        public static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        public static string PrimaryDescription {
            get {
                return ResourceManager.GetString("PrimaryDescription", resourceCulture);
            }
        }
        
        public static string PrimaryLanguage {
            get {
                return ResourceManager.GetString("PrimaryLanguage", resourceCulture);
            }
        }
        
        public static string PrimaryLanguageViewName {
            get {
                return ResourceManager.GetString("PrimaryLanguageViewName", resourceCulture);
            }
        }
        
        public static string PrimaryRexOptions {
            get {
                return ResourceManager.GetString("PrimaryRexOptions", resourceCulture);
            }
        }
        
        public static string PrintBack {
            get {
                return ResourceManager.GetString("PrintBack", resourceCulture);
            }
        }
        
        public static string PrintBadge {
            get {
                return ResourceManager.GetString("PrintBadge", resourceCulture);
            }
        }
        
        public static string PrintBothSides {
            get {
                return ResourceManager.GetString("PrintBothSides", resourceCulture);
            }
        }
        
        public static string PrintCardState {
            get {
                return ResourceManager.GetString("PrintCardState", resourceCulture);
            }
        }
        
        public static string PrintFront {
            get {
                return ResourceManager.GetString("PrintFront", resourceCulture);
            }
        }
        
        public static string PrintIssue {
            get {
                return ResourceManager.GetString("PrintIssue", resourceCulture);
            }
        }
        
        public static string Printer {
            get {
                return ResourceManager.GetString("Printer", resourceCulture);
            }
        }
        
        public static string PrioritizeInDisplayList {
            get {
                return ResourceManager.GetString("PrioritizeInDisplayList", resourceCulture);
            }
        }
        
        public static string PrivilegedOperation {
            get {
                return ResourceManager.GetString("PrivilegedOperation", resourceCulture);
            }
        }
        
        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        public static string ProgressCompleted {
            get {
                return ResourceManager.GetString("ProgressCompleted", resourceCulture);
            }
        }
        
        public static string Protocol {
            get {
                return ResourceManager.GetString("Protocol", resourceCulture);
            }
        }
        
        public static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        public static string QuickAdd {
            get {
                return ResourceManager.GetString("QuickAdd", resourceCulture);
            }
        }
        
        public static string QuickEdit {
            get {
                return ResourceManager.GetString("QuickEdit", resourceCulture);
            }
        }
        
        public static string QuickFilter {
            get {
                return ResourceManager.GetString("QuickFilter", resourceCulture);
            }
        }
        
        public static string QuickReport {
            get {
                return ResourceManager.GetString("QuickReport", resourceCulture);
            }
        }
        
        public static string QuickReportButtonText {
            get {
                return ResourceManager.GetString("QuickReportButtonText", resourceCulture);
            }
        }
        
        public static string REXContactConfig {
            get {
                return ResourceManager.GetString("REXContactConfig", resourceCulture);
            }
        }
        
        public static string Reader {
            get {
                return ResourceManager.GetString("Reader", resourceCulture);
            }
        }
        
        public static string ReaderAndKeypad {
            get {
                return ResourceManager.GetString("ReaderAndKeypad", resourceCulture);
            }
        }
        
        public static string ReaderCommunicationProtocol {
            get {
                return ResourceManager.GetString("ReaderCommunicationProtocol", resourceCulture);
            }
        }
        
        public static string ReaderCommunicationTab {
            get {
                return ResourceManager.GetString("ReaderCommunicationTab", resourceCulture);
            }
        }
        
        public static string ReaderNames {
            get {
                return ResourceManager.GetString("ReaderNames", resourceCulture);
            }
        }
        
        public static string ReaderOnly {
            get {
                return ResourceManager.GetString("ReaderOnly", resourceCulture);
            }
        }
        
        public static string ReaderOrKeypad {
            get {
                return ResourceManager.GetString("ReaderOrKeypad", resourceCulture);
            }
        }
        
        public static string ReaderSN {
            get {
                return ResourceManager.GetString("ReaderSN", resourceCulture);
            }
        }
        
        public static string ReaderTemplate {
            get {
                return ResourceManager.GetString("ReaderTemplate", resourceCulture);
            }
        }
        
        public static string ReaderType {
            get {
                return ResourceManager.GetString("ReaderType", resourceCulture);
            }
        }
        
        public static string ReaderTypes {
            get {
                return ResourceManager.GetString("ReaderTypes", resourceCulture);
            }
        }
        
        public static string Recipients {
            get {
                return ResourceManager.GetString("Recipients", resourceCulture);
            }
        }
        
        public static string RecipientsText {
            get {
                return ResourceManager.GetString("RecipientsText", resourceCulture);
            }
        }
        
        public static string Recurrence {
            get {
                return ResourceManager.GetString("Recurrence", resourceCulture);
            }
        }
        
        public static string Recurring {
            get {
                return ResourceManager.GetString("Recurring", resourceCulture);
            }
        }
        
        public static string RecurringCount {
            get {
                return ResourceManager.GetString("RecurringCount", resourceCulture);
            }
        }
        
        public static string ReferenceCardNumber {
            get {
                return ResourceManager.GetString("ReferenceCardNumber", resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        public static string Relay {
            get {
                return ResourceManager.GetString("Relay", resourceCulture);
            }
        }
        
        public static string RelayActivation {
            get {
                return ResourceManager.GetString("RelayActivation", resourceCulture);
            }
        }
        
        public static string RelayBackToSchedule {
            get {
                return ResourceManager.GetString("RelayBackToSchedule", resourceCulture);
            }
        }
        
        public static string RelayColon {
            get {
                return ResourceManager.GetString("RelayColon", resourceCulture);
            }
        }
        
        public static string RelayName {
            get {
                return ResourceManager.GetString("RelayName", resourceCulture);
            }
        }
        
        public static string RelayToFollowLockOutput {
            get {
                return ResourceManager.GetString("RelayToFollowLockOutput", resourceCulture);
            }
        }
        
        public static string Relays {
            get {
                return ResourceManager.GetString("Relays", resourceCulture);
            }
        }
        
        public static string Reload {
            get {
                return ResourceManager.GetString("Reload", resourceCulture);
            }
        }
        
        public static string RelockOnAccess {
            get {
                return ResourceManager.GetString("RelockOnAccess", resourceCulture);
            }
        }
        
        public static string RelockOnAccessOnTripleSwipe {
            get {
                return ResourceManager.GetString("RelockOnAccessOnTripleSwipe", resourceCulture);
            }
        }
        
        public static string RelockOnAccessOndoubleSwipe {
            get {
                return ResourceManager.GetString("RelockOnAccessOndoubleSwipe", resourceCulture);
            }
        }
        
        public static string RelockOnRex {
            get {
                return ResourceManager.GetString("RelockOnRex", resourceCulture);
            }
        }
        
        public static string RemainingWarning {
            get {
                return ResourceManager.GetString("RemainingWarning", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string RemoveIcon {
            get {
                return ResourceManager.GetString("RemoveIcon", resourceCulture);
            }
        }
        
        public static string RemoveMapImage {
            get {
                return ResourceManager.GetString("RemoveMapImage", resourceCulture);
            }
        }
        
        public static string RemovePhotosDescription {
            get {
                return ResourceManager.GetString("RemovePhotosDescription", resourceCulture);
            }
        }
        
        public static string RemovePhotosTitle {
            get {
                return ResourceManager.GetString("RemovePhotosTitle", resourceCulture);
            }
        }
        
        public static string RemoveSelectedPhotos {
            get {
                return ResourceManager.GetString("RemoveSelectedPhotos", resourceCulture);
            }
        }
        
        public static string Replay {
            get {
                return ResourceManager.GetString("Replay", resourceCulture);
            }
        }
        
        public static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        public static string ReportExceedLimitMessage {
            get {
                return ResourceManager.GetString("ReportExceedLimitMessage", resourceCulture);
            }
        }
        
        public static string ReportHasBeenQueuedForProcess {
            get {
                return ResourceManager.GetString("ReportHasBeenQueuedForProcess", resourceCulture);
            }
        }
        
        public static string ReportSelection {
            get {
                return ResourceManager.GetString("ReportSelection", resourceCulture);
            }
        }
        
        public static string ReportType {
            get {
                return ResourceManager.GetString("ReportType", resourceCulture);
            }
        }
        
        public static string RequestToArmGrantedDate {
            get {
                return ResourceManager.GetString("RequestToArmGrantedDate", resourceCulture);
            }
        }
        
        public static string RequestedBy {
            get {
                return ResourceManager.GetString("RequestedBy", resourceCulture);
            }
        }
        
        public static string RequestedByColon {
            get {
                return ResourceManager.GetString("RequestedByColon", resourceCulture);
            }
        }
        
        public static string RequestedDateTimeColon {
            get {
                return ResourceManager.GetString("RequestedDateTimeColon", resourceCulture);
            }
        }
        
        public static string RequiredField {
            get {
                return ResourceManager.GetString("RequiredField", resourceCulture);
            }
        }
        
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        public static string ResetDelayShuntTemp {
            get {
                return ResourceManager.GetString("ResetDelayShuntTemp", resourceCulture);
            }
        }
        
        public static string ResetOperatorSettings {
            get {
                return ResourceManager.GetString("ResetOperatorSettings", resourceCulture);
            }
        }
        
        public static string ResetOperatorSettingsText {
            get {
                return ResourceManager.GetString("ResetOperatorSettingsText", resourceCulture);
            }
        }
        
        public static string ResetPassword {
            get {
                return ResourceManager.GetString("ResetPassword", resourceCulture);
            }
        }
        
        public static string ResetWarningDialogs {
            get {
                return ResourceManager.GetString("ResetWarningDialogs", resourceCulture);
            }
        }
        
        public static string ResetWarningDialogsText {
            get {
                return ResourceManager.GetString("ResetWarningDialogsText", resourceCulture);
            }
        }
        
        public static string ResetYourPassword {
            get {
                return ResourceManager.GetString("ResetYourPassword", resourceCulture);
            }
        }
        
        public static string ResetZero {
            get {
                return ResourceManager.GetString("ResetZero", resourceCulture);
            }
        }
        
        public static string ResettableRexFunction {
            get {
                return ResourceManager.GetString("ResettableRexFunction", resourceCulture);
            }
        }
        
        public static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        public static string RestoreResponseTime {
            get {
                return ResourceManager.GetString("RestoreResponseTime", resourceCulture);
            }
        }
        
        public static string RestoreResponseTimeValueError {
            get {
                return ResourceManager.GetString("RestoreResponseTimeValueError", resourceCulture);
            }
        }
        
        public static string Restricted {
            get {
                return ResourceManager.GetString("Restricted", resourceCulture);
            }
        }
        
        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        public static string ReturnToSystem {
            get {
                return ResourceManager.GetString("ReturnToSystem", resourceCulture);
            }
        }
        
        public static string Reverse {
            get {
                return ResourceManager.GetString("Reverse", resourceCulture);
            }
        }
        
        public static string Review {
            get {
                return ResourceManager.GetString("Review", resourceCulture);
            }
        }
        
        public static string Rex {
            get {
                return ResourceManager.GetString("Rex", resourceCulture);
            }
        }
        
        public static string RexBypassMessageSchedule {
            get {
                return ResourceManager.GetString("RexBypassMessageSchedule", resourceCulture);
            }
        }
        
        public static string RexContact {
            get {
                return ResourceManager.GetString("RexContact", resourceCulture);
            }
        }
        
        public static string RexContactSupervisionSchedule {
            get {
                return ResourceManager.GetString("RexContactSupervisionSchedule", resourceCulture);
            }
        }
        
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        public static string RingNumberError {
            get {
                return ResourceManager.GetString("RingNumberError", resourceCulture);
            }
        }
        
        public static string RootAccount {
            get {
                return ResourceManager.GetString("RootAccount", resourceCulture);
            }
        }
        
        public static string Rotate {
            get {
                return ResourceManager.GetString("Rotate", resourceCulture);
            }
        }
        
        public static string SSID {
            get {
                return ResourceManager.GetString("SSID", resourceCulture);
            }
        }
        
        public static string SSO {
            get {
                return ResourceManager.GetString("SSO", resourceCulture);
            }
        }
        
        public static string Salto {
            get {
                return ResourceManager.GetString("Salto", resourceCulture);
            }
        }
        
        public static string SaltoEncoder {
            get {
                return ResourceManager.GetString("SaltoEncoder", resourceCulture);
            }
        }
        
        public static string SaltoExtendedSchedule {
            get {
                return ResourceManager.GetString("SaltoExtendedSchedule", resourceCulture);
            }
        }
        
        public static string SaltoPPD {
            get {
                return ResourceManager.GetString("SaltoPPD", resourceCulture);
            }
        }
        
        public static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string Saved {
            get {
                return ResourceManager.GetString("Saved", resourceCulture);
            }
        }
        
        public static string SavedEmailRequired {
            get {
                return ResourceManager.GetString("SavedEmailRequired", resourceCulture);
            }
        }
        
        public static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
        
        public static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        public static string SearchHint {
            get {
                return ResourceManager.GetString("SearchHint", resourceCulture);
            }
        }
        
        public static string Sec {
            get {
                return ResourceManager.GetString("Sec", resourceCulture);
            }
        }
        
        public static string SecondPhoneNumber {
            get {
                return ResourceManager.GetString("SecondPhoneNumber", resourceCulture);
            }
        }
        
        public static string SecondPhoneNumberSchedule {
            get {
                return ResourceManager.GetString("SecondPhoneNumberSchedule", resourceCulture);
            }
        }
        
        public static string SecondaryAccessLevel {
            get {
                return ResourceManager.GetString("SecondaryAccessLevel", resourceCulture);
            }
        }
        
        public static string SecondaryAccessLevelsDefined {
            get {
                return ResourceManager.GetString("SecondaryAccessLevelsDefined", resourceCulture);
            }
        }
        
        public static string SecondaryDescription {
            get {
                return ResourceManager.GetString("SecondaryDescription", resourceCulture);
            }
        }
        
        public static string SecondaryLanguage {
            get {
                return ResourceManager.GetString("SecondaryLanguage", resourceCulture);
            }
        }
        
        public static string SecondaryRexOptions {
            get {
                return ResourceManager.GetString("SecondaryRexOptions", resourceCulture);
            }
        }
        
        public static string Secured {
            get {
                return ResourceManager.GetString("Secured", resourceCulture);
            }
        }
        
        public static string SecuredConnection {
            get {
                return ResourceManager.GetString("SecuredConnection", resourceCulture);
            }
        }
        
        public static string SecurityLevel {
            get {
                return ResourceManager.GetString("SecurityLevel", resourceCulture);
            }
        }
        
        public static string SelecSiteToContinue {
            get {
                return ResourceManager.GetString("SelecSiteToContinue", resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        public static string SelectAReportInTheLeftColumn {
            get {
                return ResourceManager.GetString("SelectAReportInTheLeftColumn", resourceCulture);
            }
        }
        
        public static string SelectASchedule {
            get {
                return ResourceManager.GetString("SelectASchedule", resourceCulture);
            }
        }
        
        public static string SelectAScheduleElipisis {
            get {
                return ResourceManager.GetString("SelectAScheduleElipisis", resourceCulture);
            }
        }
        
        public static string SelectAddContinue {
            get {
                return ResourceManager.GetString("SelectAddContinue", resourceCulture);
            }
        }
        
        public static string SelectAddMapImageToAdd {
            get {
                return ResourceManager.GetString("SelectAddMapImageToAdd", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SelectAllAccessLevels {
            get {
                return ResourceManager.GetString("SelectAllAccessLevels", resourceCulture);
            }
        }
        
        public static string SelectAllCardTypes {
            get {
                return ResourceManager.GetString("SelectAllCardTypes", resourceCulture);
            }
        }
        
        public static string SelectAllControllers {
            get {
                return ResourceManager.GetString("SelectAllControllers", resourceCulture);
            }
        }
        
        public static string SelectAllDoors {
            get {
                return ResourceManager.GetString("SelectAllDoors", resourceCulture);
            }
        }
        
        public static string SelectAllInputs {
            get {
                return ResourceManager.GetString("SelectAllInputs", resourceCulture);
            }
        }
        
        public static string SelectAllOperators {
            get {
                return ResourceManager.GetString("SelectAllOperators", resourceCulture);
            }
        }
        
        public static string SelectAllRelays {
            get {
                return ResourceManager.GetString("SelectAllRelays", resourceCulture);
            }
        }
        
        public static string SelectAnAccessLevel {
            get {
                return ResourceManager.GetString("SelectAnAccessLevel", resourceCulture);
            }
        }
        
        public static string SelectBarcode {
            get {
                return ResourceManager.GetString("SelectBarcode", resourceCulture);
            }
        }
        
        public static string SelectCSVFile {
            get {
                return ResourceManager.GetString("SelectCSVFile", resourceCulture);
            }
        }
        
        public static string SelectCSVFileSubtext1 {
            get {
                return ResourceManager.GetString("SelectCSVFileSubtext1", resourceCulture);
            }
        }
        
        public static string SelectCSVFileSubtext2 {
            get {
                return ResourceManager.GetString("SelectCSVFileSubtext2", resourceCulture);
            }
        }
        
        public static string SelectCardHolderImageFile {
            get {
                return ResourceManager.GetString("SelectCardHolderImageFile", resourceCulture);
            }
        }
        
        public static string SelectColumns {
            get {
                return ResourceManager.GetString("SelectColumns", resourceCulture);
            }
        }
        
        public static string SelectComponent {
            get {
                return ResourceManager.GetString("SelectComponent", resourceCulture);
            }
        }
        
        public static string SelectComponentEllipsis {
            get {
                return ResourceManager.GetString("SelectComponentEllipsis", resourceCulture);
            }
        }
        
        public static string SelectConnectionEllipsis {
            get {
                return ResourceManager.GetString("SelectConnectionEllipsis", resourceCulture);
            }
        }
        
        public static string SelectDoorEllipsis {
            get {
                return ResourceManager.GetString("SelectDoorEllipsis", resourceCulture);
            }
        }
        
        public static string SelectFieldEllipsis {
            get {
                return ResourceManager.GetString("SelectFieldEllipsis", resourceCulture);
            }
        }
        
        public static string SelectFile {
            get {
                return ResourceManager.GetString("SelectFile", resourceCulture);
            }
        }
        
        public static string SelectFilterEllipsis {
            get {
                return ResourceManager.GetString("SelectFilterEllipsis", resourceCulture);
            }
        }
        
        public static string SelectFloorGroupEllipsis {
            get {
                return ResourceManager.GetString("SelectFloorGroupEllipsis", resourceCulture);
            }
        }
        
        public static string SelectGatewayEllipses {
            get {
                return ResourceManager.GetString("SelectGatewayEllipses", resourceCulture);
            }
        }
        
        public static string SelectHolidayToContinueMessage {
            get {
                return ResourceManager.GetString("SelectHolidayToContinueMessage", resourceCulture);
            }
        }
        
        public static string SelectInputEllipsis {
            get {
                return ResourceManager.GetString("SelectInputEllipsis", resourceCulture);
            }
        }
        
        public static string SelectLayoutMessage {
            get {
                return ResourceManager.GetString("SelectLayoutMessage", resourceCulture);
            }
        }
        
        public static string SelectMapOrAddToContinue {
            get {
                return ResourceManager.GetString("SelectMapOrAddToContinue", resourceCulture);
            }
        }
        
        public static string SelectPhotoSubtext1 {
            get {
                return ResourceManager.GetString("SelectPhotoSubtext1", resourceCulture);
            }
        }
        
        public static string SelectPhotoSubtext2 {
            get {
                return ResourceManager.GetString("SelectPhotoSubtext2", resourceCulture);
            }
        }
        
        public static string SelectPhotos {
            get {
                return ResourceManager.GetString("SelectPhotos", resourceCulture);
            }
        }
        
        public static string SelectRelayEllipsis {
            get {
                return ResourceManager.GetString("SelectRelayEllipsis", resourceCulture);
            }
        }
        
        public static string SelectSchedule {
            get {
                return ResourceManager.GetString("SelectSchedule", resourceCulture);
            }
        }
        
        public static string SelectScheduleEllipsis {
            get {
                return ResourceManager.GetString("SelectScheduleEllipsis", resourceCulture);
            }
        }
        
        public static string SelectSiteEllipsis {
            get {
                return ResourceManager.GetString("SelectSiteEllipsis", resourceCulture);
            }
        }
        
        public static string SelectTenantListToContinueMessage {
            get {
                return ResourceManager.GetString("SelectTenantListToContinueMessage", resourceCulture);
            }
        }
        
        public static string SelectType {
            get {
                return ResourceManager.GetString("SelectType", resourceCulture);
            }
        }
        
        public static string SelectTypeEllipsis {
            get {
                return ResourceManager.GetString("SelectTypeEllipsis", resourceCulture);
            }
        }
        
        public static string SelectedAccessLevelNotSupportedFeature {
            get {
                return ResourceManager.GetString("SelectedAccessLevelNotSupportedFeature", resourceCulture);
            }
        }
        
        public static string SendInvitation {
            get {
                return ResourceManager.GetString("SendInvitation", resourceCulture);
            }
        }
        
        public static string SendInvitationIssueMobileID {
            get {
                return ResourceManager.GetString("SendInvitationIssueMobileID", resourceCulture);
            }
        }
        
        public static string SendOperatorWelcomeMessage {
            get {
                return ResourceManager.GetString("SendOperatorWelcomeMessage", resourceCulture);
            }
        }
        
        public static string Sent {
            get {
                return ResourceManager.GetString("Sent", resourceCulture);
            }
        }
        
        public static string SentEmailNotification {
            get {
                return ResourceManager.GetString("SentEmailNotification", resourceCulture);
            }
        }
        
        public static string Serial {
            get {
                return ResourceManager.GetString("Serial", resourceCulture);
            }
        }
        
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        public static string Set {
            get {
                return ResourceManager.GetString("Set", resourceCulture);
            }
        }
        
        public static string SetLockdown {
            get {
                return ResourceManager.GetString("SetLockdown", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string ShowMore {
            get {
                return ResourceManager.GetString("ShowMore", resourceCulture);
            }
        }
        
        public static string ShowTenant {
            get {
                return ResourceManager.GetString("ShowTenant", resourceCulture);
            }
        }
        
        public static string Shunt {
            get {
                return ResourceManager.GetString("Shunt", resourceCulture);
            }
        }
        
        public static string ShuntInput {
            get {
                return ResourceManager.GetString("ShuntInput", resourceCulture);
            }
        }
        
        public static string ShuntInputTemporarily {
            get {
                return ResourceManager.GetString("ShuntInputTemporarily", resourceCulture);
            }
        }
        
        public static string ShuntSchedule {
            get {
                return ResourceManager.GetString("ShuntSchedule", resourceCulture);
            }
        }
        
        public static string SignatureDefined {
            get {
                return ResourceManager.GetString("SignatureDefined", resourceCulture);
            }
        }
        
        public static string SiteColon {
            get {
                return ResourceManager.GetString("SiteColon", resourceCulture);
            }
        }
        
        public static string SiteInfo {
            get {
                return ResourceManager.GetString("SiteInfo", resourceCulture);
            }
        }
        
        public static string SiteInformation {
            get {
                return ResourceManager.GetString("SiteInformation", resourceCulture);
            }
        }
        
        public static string SiteName {
            get {
                return ResourceManager.GetString("SiteName", resourceCulture);
            }
        }
        
        public static string Sites {
            get {
                return ResourceManager.GetString("Sites", resourceCulture);
            }
        }
        
        public static string SitesGateways {
            get {
                return ResourceManager.GetString("SitesGateways", resourceCulture);
            }
        }
        
        public static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }
        
        public static string SmartServiceAddress {
            get {
                return ResourceManager.GetString("SmartServiceAddress", resourceCulture);
            }
        }
        
        public static string SmartServiceName {
            get {
                return ResourceManager.GetString("SmartServiceName", resourceCulture);
            }
        }
        
        public static string Smartlink {
            get {
                return ResourceManager.GetString("Smartlink", resourceCulture);
            }
        }
        
        public static string SmartlinkNoServerConnectionError {
            get {
                return ResourceManager.GetString("SmartlinkNoServerConnectionError", resourceCulture);
            }
        }
        
        public static string SoftReset {
            get {
                return ResourceManager.GetString("SoftReset", resourceCulture);
            }
        }
        
        public static string SoftwareVersion {
            get {
                return ResourceManager.GetString("SoftwareVersion", resourceCulture);
            }
        }
        
        public static string SolreTraSupport {
            get {
                return ResourceManager.GetString("SolreTraSupport", resourceCulture);
            }
        }
        
        public static string SplitTabHorizontally {
            get {
                return ResourceManager.GetString("SplitTabHorizontally", resourceCulture);
            }
        }
        
        public static string SplitTabVertically {
            get {
                return ResourceManager.GetString("SplitTabVertically", resourceCulture);
            }
        }
        
        public static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }
        
        public static string StartDateAndTime {
            get {
                return ResourceManager.GetString("StartDateAndTime", resourceCulture);
            }
        }
        
        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        public static string StateHere {
            get {
                return ResourceManager.GetString("StateHere", resourceCulture);
            }
        }
        
        public static string Static {
            get {
                return ResourceManager.GetString("Static", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string StatusLEDs {
            get {
                return ResourceManager.GetString("StatusLEDs", resourceCulture);
            }
        }
        
        public static string Submit {
            get {
                return ResourceManager.GetString("Submit", resourceCulture);
            }
        }
        
        public static string SubnetMask {
            get {
                return ResourceManager.GetString("SubnetMask", resourceCulture);
            }
        }
        
        public static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        public static string SupervisorLevel {
            get {
                return ResourceManager.GetString("SupervisorLevel", resourceCulture);
            }
        }
        
        public static string Suspend {
            get {
                return ResourceManager.GetString("Suspend", resourceCulture);
            }
        }
        
        public static string Switch {
            get {
                return ResourceManager.GetString("Switch", resourceCulture);
            }
        }
        
        public static string SwitchAccount {
            get {
                return ResourceManager.GetString("SwitchAccount", resourceCulture);
            }
        }
        
        public static string SwitchAccountConfirmationMessage {
            get {
                return ResourceManager.GetString("SwitchAccountConfirmationMessage", resourceCulture);
            }
        }
        
        public static string SwitchAccountConfirmationTitle {
            get {
                return ResourceManager.GetString("SwitchAccountConfirmationTitle", resourceCulture);
            }
        }
        
        public static string System {
            get {
                return ResourceManager.GetString("System", resourceCulture);
            }
        }
        
        public static string SystemCommunicationError {
            get {
                return ResourceManager.GetString("SystemCommunicationError", resourceCulture);
            }
        }
        
        public static string SystemLoginInvalidCredentials {
            get {
                return ResourceManager.GetString("SystemLoginInvalidCredentials", resourceCulture);
            }
        }
        
        public static string SystemName {
            get {
                return ResourceManager.GetString("SystemName", resourceCulture);
            }
        }
        
        public static string SystemVersionMismatchText {
            get {
                return ResourceManager.GetString("SystemVersionMismatchText", resourceCulture);
            }
        }
        
        public static string SystemVersionMismatchTitle {
            get {
                return ResourceManager.GetString("SystemVersionMismatchTitle", resourceCulture);
            }
        }
        
        public static string TCP {
            get {
                return ResourceManager.GetString("TCP", resourceCulture);
            }
        }
        
        public static string TCPIP {
            get {
                return ResourceManager.GetString("TCPIP", resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return ResourceManager.GetString("Tag", resourceCulture);
            }
        }
        
        public static string TakeSnapshot {
            get {
                return ResourceManager.GetString("TakeSnapshot", resourceCulture);
            }
        }
        
        public static string TalkTime {
            get {
                return ResourceManager.GetString("TalkTime", resourceCulture);
            }
        }
        
        public static string TempShuntTimer {
            get {
                return ResourceManager.GetString("TempShuntTimer", resourceCulture);
            }
        }
        
        public static string TempShuntTimerError {
            get {
                return ResourceManager.GetString("TempShuntTimerError", resourceCulture);
            }
        }
        
        public static string Temporarilyactivatedrelay {
            get {
                return ResourceManager.GetString("Temporarilyactivatedrelay", resourceCulture);
            }
        }
        
        public static string TemporaryActivate {
            get {
                return ResourceManager.GetString("TemporaryActivate", resourceCulture);
            }
        }
        
        public static string TemporaryActivation {
            get {
                return ResourceManager.GetString("TemporaryActivation", resourceCulture);
            }
        }
        
        public static string TemporaryActivationTimer {
            get {
                return ResourceManager.GetString("TemporaryActivationTimer", resourceCulture);
            }
        }
        
        public static string TemporaryActivationTimerMinMaxValue {
            get {
                return ResourceManager.GetString("TemporaryActivationTimerMinMaxValue", resourceCulture);
            }
        }
        
        public static string TemporaryActivationTimerMinMaxValue32767 {
            get {
                return ResourceManager.GetString("TemporaryActivationTimerMinMaxValue32767", resourceCulture);
            }
        }
        
        public static string TemporaryNoSupervision {
            get {
                return ResourceManager.GetString("TemporaryNoSupervision", resourceCulture);
            }
        }
        
        public static string TemporarySupervisionTimerMinMaxValue {
            get {
                return ResourceManager.GetString("TemporarySupervisionTimerMinMaxValue", resourceCulture);
            }
        }
        
        public static string TemporaryUnlock {
            get {
                return ResourceManager.GetString("TemporaryUnlock", resourceCulture);
            }
        }
        
        public static string Tenant {
            get {
                return ResourceManager.GetString("Tenant", resourceCulture);
            }
        }
        
        public static string TenantLanguage {
            get {
                return ResourceManager.GetString("TenantLanguage", resourceCulture);
            }
        }
        
        public static string TenantList {
            get {
                return ResourceManager.GetString("TenantList", resourceCulture);
            }
        }
        
        public static string TenantListMenu {
            get {
                return ResourceManager.GetString("TenantListMenu", resourceCulture);
            }
        }
        
        public static string TenantName {
            get {
                return ResourceManager.GetString("TenantName", resourceCulture);
            }
        }
        
        public static string TenantUnlink {
            get {
                return ResourceManager.GetString("TenantUnlink", resourceCulture);
            }
        }
        
        public static string TenantUnlinkText {
            get {
                return ResourceManager.GetString("TenantUnlinkText", resourceCulture);
            }
        }
        
        public static string Tenants {
            get {
                return ResourceManager.GetString("Tenants", resourceCulture);
            }
        }
        
        public static string TenantsColon {
            get {
                return ResourceManager.GetString("TenantsColon", resourceCulture);
            }
        }
        
        public static string Terminal {
            get {
                return ResourceManager.GetString("Terminal", resourceCulture);
            }
        }
        
        public static string TestDNS {
            get {
                return ResourceManager.GetString("TestDNS", resourceCulture);
            }
        }
        
        public static string TheEndDateMustBeSuperior {
            get {
                return ResourceManager.GetString("TheEndDateMustBeSuperior", resourceCulture);
            }
        }
        
        public static string TheExtendedTalkTimeValueShouldBeBetween0010And5959 {
            get {
                return ResourceManager.GetString("TheExtendedTalkTimeValueShouldBeBetween0010And5959", resourceCulture);
            }
        }
        
        public static string TheMaximumYear {
            get {
                return ResourceManager.GetString("TheMaximumYear", resourceCulture);
            }
        }
        
        public static string TheNormalTalkTimeValueShouldBeBetween0010And5959 {
            get {
                return ResourceManager.GetString("TheNormalTalkTimeValueShouldBeBetween0010And5959", resourceCulture);
            }
        }
        
        public static string TheOpenTimeTimeRangeValueCanBeFromKT100KT200KT300KTES {
            get {
                return ResourceManager.GetString("TheOpenTimeTimeRangeValueCanBeFromKT100KT200KT300KTES", resourceCulture);
            }
        }
        
        public static string TheOpenTimeTimeRangeValueKT400KT1 {
            get {
                return ResourceManager.GetString("TheOpenTimeTimeRangeValueKT400KT1", resourceCulture);
            }
        }
        
        public static string ThePreAlarmDelayValue {
            get {
                return ResourceManager.GetString("ThePreAlarmDelayValue", resourceCulture);
            }
        }
        
        public static string TheTalkTimeRemainingWarningValueShouldBeBetween0010And5959 {
            get {
                return ResourceManager.GetString("TheTalkTimeRemainingWarningValueShouldBeBetween0010And5959", resourceCulture);
            }
        }
        
        public static string ThereAreNoAccessLevels {
            get {
                return ResourceManager.GetString("ThereAreNoAccessLevels", resourceCulture);
            }
        }
        
        public static string ThereAreNoActionsScheduledInTheSystem {
            get {
                return ResourceManager.GetString("ThereAreNoActionsScheduledInTheSystem", resourceCulture);
            }
        }
        
        public static string ThereAreNoComponentsInTheSystem {
            get {
                return ResourceManager.GetString("ThereAreNoComponentsInTheSystem", resourceCulture);
            }
        }
        
        public static string ThereAreNoDoorsToDisplay {
            get {
                return ResourceManager.GetString("ThereAreNoDoorsToDisplay", resourceCulture);
            }
        }
        
        public static string ThereAreNoOptionsToDisplay {
            get {
                return ResourceManager.GetString("ThereAreNoOptionsToDisplay", resourceCulture);
            }
        }
        
        public static string ThereAreNoSchedules {
            get {
                return ResourceManager.GetString("ThereAreNoSchedules", resourceCulture);
            }
        }
        
        public static string ThisComponentHasNoAccessLevels {
            get {
                return ResourceManager.GetString("ThisComponentHasNoAccessLevels", resourceCulture);
            }
        }
        
        public static string ThisComponentHasNoControllers {
            get {
                return ResourceManager.GetString("ThisComponentHasNoControllers", resourceCulture);
            }
        }
        
        public static string ThisComponentHasNoDoors {
            get {
                return ResourceManager.GetString("ThisComponentHasNoDoors", resourceCulture);
            }
        }
        
        public static string ThisComponentHasNoInputs {
            get {
                return ResourceManager.GetString("ThisComponentHasNoInputs", resourceCulture);
            }
        }
        
        public static string ThisComponentHasNoOperators {
            get {
                return ResourceManager.GetString("ThisComponentHasNoOperators", resourceCulture);
            }
        }
        
        public static string ThisComponentHasNoRelays {
            get {
                return ResourceManager.GetString("ThisComponentHasNoRelays", resourceCulture);
            }
        }
        
        public static string ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue {
            get {
                return ResourceManager.GetString("ThisWillStopTheReportFromBeingGeneratedDoYouWantToContinue", resourceCulture);
            }
        }
        
        public static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string TimeAndAttendance {
            get {
                return ResourceManager.GetString("TimeAndAttendance", resourceCulture);
            }
        }
        
        public static string TimeZone {
            get {
                return ResourceManager.GetString("TimeZone", resourceCulture);
            }
        }
        
        public static string TimedSchedule {
            get {
                return ResourceManager.GetString("TimedSchedule", resourceCulture);
            }
        }
        
        public static string Timing {
            get {
                return ResourceManager.GetString("Timing", resourceCulture);
            }
        }
        
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        public static string ToBeActivated {
            get {
                return ResourceManager.GetString("ToBeActivated", resourceCulture);
            }
        }
        
        public static string ToggleDoorLockDate {
            get {
                return ResourceManager.GetString("ToggleDoorLockDate", resourceCulture);
            }
        }
        
        public static string ToggleRelayDate {
            get {
                return ResourceManager.GetString("ToggleRelayDate", resourceCulture);
            }
        }
        
        public static string TooManyIOSmardReadersErrorMessage {
            get {
                return ResourceManager.GetString("TooManyIOSmardReadersErrorMessage", resourceCulture);
            }
        }
        
        public static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        public static string Trace {
            get {
                return ResourceManager.GetString("Trace", resourceCulture);
            }
        }
        
        public static string TransactionCode {
            get {
                return ResourceManager.GetString("TransactionCode", resourceCulture);
            }
        }
        
        public static string TripleSwipeActions {
            get {
                return ResourceManager.GetString("TripleSwipeActions", resourceCulture);
            }
        }
        
        public static string TripleSwipeParameters {
            get {
                return ResourceManager.GetString("TripleSwipeParameters", resourceCulture);
            }
        }
        
        public static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string UDP {
            get {
                return ResourceManager.GetString("UDP", resourceCulture);
            }
        }
        
        public static string Unassign {
            get {
                return ResourceManager.GetString("Unassign", resourceCulture);
            }
        }
        
        public static string UnassignedList {
            get {
                return ResourceManager.GetString("UnassignedList", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        public static string Unlink {
            get {
                return ResourceManager.GetString("Unlink", resourceCulture);
            }
        }
        
        public static string Unlock {
            get {
                return ResourceManager.GetString("Unlock", resourceCulture);
            }
        }
        
        public static string UnlockDoorDate {
            get {
                return ResourceManager.GetString("UnlockDoorDate", resourceCulture);
            }
        }
        
        public static string UnlockGracePeriod {
            get {
                return ResourceManager.GetString("UnlockGracePeriod", resourceCulture);
            }
        }
        
        public static string UnlockOnAccessDoorOpen {
            get {
                return ResourceManager.GetString("UnlockOnAccessDoorOpen", resourceCulture);
            }
        }
        
        public static string UnlockOnRex {
            get {
                return ResourceManager.GetString("UnlockOnRex", resourceCulture);
            }
        }
        
        public static string UnlockSchedule {
            get {
                return ResourceManager.GetString("UnlockSchedule", resourceCulture);
            }
        }
        
        public static string UnlockTime {
            get {
                return ResourceManager.GetString("UnlockTime", resourceCulture);
            }
        }
        
        public static string UnlockTimeOfTheKT100KT200KT300KTES {
            get {
                return ResourceManager.GetString("UnlockTimeOfTheKT100KT200KT300KTES", resourceCulture);
            }
        }
        
        public static string UnlockTimeOfTheKT1AndKT400 {
            get {
                return ResourceManager.GetString("UnlockTimeOfTheKT1AndKT400", resourceCulture);
            }
        }
        
        public static string UnlockandOpeningtime {
            get {
                return ResourceManager.GetString("UnlockandOpeningtime", resourceCulture);
            }
        }
        
        public static string UnsavedChanges {
            get {
                return ResourceManager.GetString("UnsavedChanges", resourceCulture);
            }
        }
        
        public static string UpdateControllerFirmware {
            get {
                return ResourceManager.GetString("UpdateControllerFirmware", resourceCulture);
            }
        }
        
        public static string UpdateModuleFirmware {
            get {
                return ResourceManager.GetString("UpdateModuleFirmware", resourceCulture);
            }
        }
        
        public static string UpdatePackageInformation {
            get {
                return ResourceManager.GetString("UpdatePackageInformation", resourceCulture);
            }
        }
        
        public static string UpdatePeriod {
            get {
                return ResourceManager.GetString("UpdatePeriod", resourceCulture);
            }
        }
        
        public static string UpdatePeriodUnit {
            get {
                return ResourceManager.GetString("UpdatePeriodUnit", resourceCulture);
            }
        }
        
        public static string Url {
            get {
                return ResourceManager.GetString("Url", resourceCulture);
            }
        }
        
        public static string UsageRestriction {
            get {
                return ResourceManager.GetString("UsageRestriction", resourceCulture);
            }
        }
        
        public static string UseAntipassback {
            get {
                return ResourceManager.GetString("UseAntipassback", resourceCulture);
            }
        }
        
        public static string UseExtendedOpeningTime {
            get {
                return ResourceManager.GetString("UseExtendedOpeningTime", resourceCulture);
            }
        }
        
        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        public static string UsingCardCount {
            get {
                return ResourceManager.GetString("UsingCardCount", resourceCulture);
            }
        }
        
        public static string UsingEndDate {
            get {
                return ResourceManager.GetString("UsingEndDate", resourceCulture);
            }
        }
        
        public static string Valid {
            get {
                return ResourceManager.GetString("Valid", resourceCulture);
            }
        }
        
        public static string ValidationDate {
            get {
                return ResourceManager.GetString("ValidationDate", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        public static string Video {
            get {
                return ResourceManager.GetString("Video", resourceCulture);
            }
        }
        
        public static string VideoEdgePackageDownloadMessage {
            get {
                return ResourceManager.GetString("VideoEdgePackageDownloadMessage", resourceCulture);
            }
        }
        
        public static string VideoNotSupported {
            get {
                return ResourceManager.GetString("VideoNotSupported", resourceCulture);
            }
        }
        
        public static string VideoPlaybackExportSuccessDescription {
            get {
                return ResourceManager.GetString("VideoPlaybackExportSuccessDescription", resourceCulture);
            }
        }
        
        public static string VideoPlaybackExportingDescription {
            get {
                return ResourceManager.GetString("VideoPlaybackExportingDescription", resourceCulture);
            }
        }
        
        public static string VideoServer {
            get {
                return ResourceManager.GetString("VideoServer", resourceCulture);
            }
        }
        
        public static string VideoServerColon {
            get {
                return ResourceManager.GetString("VideoServerColon", resourceCulture);
            }
        }
        
        public static string VideoServers {
            get {
                return ResourceManager.GetString("VideoServers", resourceCulture);
            }
        }
        
        public static string VideoUnavailable {
            get {
                return ResourceManager.GetString("VideoUnavailable", resourceCulture);
            }
        }
        
        public static string VideoViews {
            get {
                return ResourceManager.GetString("VideoViews", resourceCulture);
            }
        }
        
        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        public static string ViewBack {
            get {
                return ResourceManager.GetString("ViewBack", resourceCulture);
            }
        }
        
        public static string ViewColon {
            get {
                return ResourceManager.GetString("ViewColon", resourceCulture);
            }
        }
        
        public static string ViewVideo {
            get {
                return ResourceManager.GetString("ViewVideo", resourceCulture);
            }
        }
        
        public static string Views {
            get {
                return ResourceManager.GetString("Views", resourceCulture);
            }
        }
        
        public static string VirtualKeyboardPackage {
            get {
                return ResourceManager.GetString("VirtualKeyboardPackage", resourceCulture);
            }
        }
        
        public static string VirtualKeyboardPackageDownloadMessage {
            get {
                return ResourceManager.GetString("VirtualKeyboardPackageDownloadMessage", resourceCulture);
            }
        }
        
        public static string VirtualKeypadColon {
            get {
                return ResourceManager.GetString("VirtualKeypadColon", resourceCulture);
            }
        }
        
        public static string VirtualKeypads {
            get {
                return ResourceManager.GetString("VirtualKeypads", resourceCulture);
            }
        }
        
        public static string VisitorCallSettings {
            get {
                return ResourceManager.GetString("VisitorCallSettings", resourceCulture);
            }
        }
        
        public static string VitalLEDs {
            get {
                return ResourceManager.GetString("VitalLEDs", resourceCulture);
            }
        }
        
        public static string WaitKeypad {
            get {
                return ResourceManager.GetString("WaitKeypad", resourceCulture);
            }
        }
        
        public static string Waitforsecondcardschedule {
            get {
                return ResourceManager.GetString("Waitforsecondcardschedule", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string WarningDialogs {
            get {
                return ResourceManager.GetString("WarningDialogs", resourceCulture);
            }
        }
        
        public static string Watchable {
            get {
                return ResourceManager.GetString("Watchable", resourceCulture);
            }
        }
        
        public static string Watchlist {
            get {
                return ResourceManager.GetString("Watchlist", resourceCulture);
            }
        }
        
        public static string WatchlistNoDevices {
            get {
                return ResourceManager.GetString("WatchlistNoDevices", resourceCulture);
            }
        }
        
        public static string WatchlistNoEvents {
            get {
                return ResourceManager.GetString("WatchlistNoEvents", resourceCulture);
            }
        }
        
        public static string WebPopUpAlarmAlreadyAcknowledgedMessage {
            get {
                return ResourceManager.GetString("WebPopUpAlarmAlreadyAcknowledgedMessage", resourceCulture);
            }
        }
        
        public static string WebPopUpComment {
            get {
                return ResourceManager.GetString("WebPopUpComment", resourceCulture);
            }
        }
        
        public static string WebPopUpDateTime {
            get {
                return ResourceManager.GetString("WebPopUpDateTime", resourceCulture);
            }
        }
        
        public static string WebPopUpEvent {
            get {
                return ResourceManager.GetString("WebPopUpEvent", resourceCulture);
            }
        }
        
        public static string WebPopUpInstructions {
            get {
                return ResourceManager.GetString("WebPopUpInstructions", resourceCulture);
            }
        }
        
        public static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
        
        public static string Weekly {
            get {
                return ResourceManager.GetString("Weekly", resourceCulture);
            }
        }
        
        public static string WelcomeOperator {
            get {
                return ResourceManager.GetString("WelcomeOperator", resourceCulture);
            }
        }
        
        public static string WiFi {
            get {
                return ResourceManager.GetString("WiFi", resourceCulture);
            }
        }
        
        public static string WiFiConfiguration {
            get {
                return ResourceManager.GetString("WiFiConfiguration", resourceCulture);
            }
        }
        
        public static string WiegandDisplayFormat {
            get {
                return ResourceManager.GetString("WiegandDisplayFormat", resourceCulture);
            }
        }
        
        public static string WirelessLock {
            get {
                return ResourceManager.GetString("WirelessLock", resourceCulture);
            }
        }
        
        public static string Workspace {
            get {
                return ResourceManager.GetString("Workspace", resourceCulture);
            }
        }
        
        public static string WrongFormat {
            get {
                return ResourceManager.GetString("WrongFormat", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string YourCurrentVersionIsUpToDate {
            get {
                return ResourceManager.GetString("YourCurrentVersionIsUpToDate", resourceCulture);
            }
        }
        
        public static string ZIPPostalCode {
            get {
                return ResourceManager.GetString("ZIPPostalCode", resourceCulture);
            }
        }
        
        public static string ZeroNumberOfSelectedComponents {
            get {
                return ResourceManager.GetString("ZeroNumberOfSelectedComponents", resourceCulture);
            }
        }
        
        public static string ZoneColon {
            get {
                return ResourceManager.GetString("ZoneColon", resourceCulture);
            }
        }
        
        public static string Zones {
            get {
                return ResourceManager.GetString("Zones", resourceCulture);
            }
        }
        
        public static string deleteConnectionConfirmation {
            get {
                return ResourceManager.GetString("deleteConnectionConfirmation", resourceCulture);
            }
        }
        
        public static string hh_mm_ss {
            get {
                return ResourceManager.GetString("hh_mm_ss", resourceCulture);
            }
        }
        
        public static string ioSmartCurrentVersion {
            get {
                return ResourceManager.GetString("ioSmartCurrentVersion", resourceCulture);
            }
        }
        
        public static string ioSmartgen2CurrentVersion {
            get {
                return ResourceManager.GetString("ioSmartgen2CurrentVersion", resourceCulture);
            }
        }
        
        public static string ioSmartioModuleEnabledexitreaderAlreadyDefineMsgDescription {
            get {
                return ResourceManager.GetString("ioSmartioModuleEnabledexitreaderAlreadyDefineMsgDescription", resourceCulture);
            }
        }
        
        public static string mm_ss {
            get {
                return ResourceManager.GetString("mm_ss", resourceCulture);
            }
        }
        
        public static string mm_ss_cs {
            get {
                return ResourceManager.GetString("mm_ss_cs", resourceCulture);
            }
        }
        
        public static string removeInterval {
            get {
                return ResourceManager.GetString("removeInterval", resourceCulture);
            }
        }
        
        public static string selected {
            get {
                return ResourceManager.GetString("selected", resourceCulture);
            }
        }
    }
}
