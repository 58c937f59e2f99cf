using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    /// <summary>
    /// The operator who logged in, with the session key of the login.
    /// </summary>
    [XmlRoot("Operator")]
    public class OperatorDTO : IRestResponse
    {
        [XmlElement("SessionKey")]
        public string SessionKey { get; set; }

        [XmlElement("OperatorID")]
        public string OperatorID { get; set; }

        [XmlElement("UserName")]
        public string UserName { get; set; }

        [XmlElement("OperatorName")]
        public string OperatorName { get; set; }

        [XmlElement("HideCardType")]
        public string HideCardType { get; set; }

        [XmlElement("LanguageCode")]
        public string LanguageCode { get; set; }

        /// <summary>
        /// The operator's badge rights: "Enabled" lets it print badges, "True" lets it request them.
        /// </summary>
        [XmlElement("PrintBadgeRight")]
        public string PrintBadgeRight { get; set; }

        [XmlElement("BadgeCanBeRequested")]
        public string BadgeCanBeRequested { get; set; }

        [XmlElement("SmartServiceVersion")]
        public string SmartServiceVersion { get; set; }

        /// <summary>
        /// The menu rights of the operator, as the server names them: "Enable" opens the menu.
        /// </summary>
        [XmlElement("OperationMenu")]
        public string OperationMenu { get; set; }

        [XmlElement("OperationUserMenu")]
        public string OperationUserMenu { get; set; }

        [XmlElement("OperationEventMenu")]
        public string OperationEventMenu { get; set; }

        [XmlElement("OperationVideoMenu")]
        public string OperationVideoMenu { get; set; }

        [XmlElement("OperationMapMenu")]
        public string OperationMapMenu { get; set; }

        [XmlElement("OperationDoorMenu")]
        public string OperationDoorMenu { get; set; }

        [XmlElement("OperationRelayMenu")]
        public string OperationRelayMenu { get; set; }

        [XmlElement("OperationInputMenu")]
        public string OperationInputMenu { get; set; }

        [XmlElement("OperationIntegratedPanelMenu")]
        public string OperationIntegratedPanelMenu { get; set; }

        [XmlElement("OperationReportMenu")]
        public string OperationReportMenu { get; set; }

        [XmlElement("ConfigurationMenu")]
        public string ConfigurationMenu { get; set; }

        [XmlElement("ConfigurationUserMenu")]
        public string ConfigurationUserMenu { get; set; }

        [XmlElement("ConfigurationAccessLevelMenu")]
        public string ConfigurationAccessLevelMenu { get; set; }

        [XmlElement("ConfigurationScheduleMenu")]
        public string ConfigurationScheduleMenu { get; set; }

        [XmlElement("ConfigurationHolidayMenu")]
        public string ConfigurationHolidayMenu { get; set; }

        [XmlElement("ConfigurationTenantListMenu")]
        public string ConfigurationTenantListMenu { get; set; }

        [XmlElement("HardwareSetupMenu")]
        public string HardwareSetupMenu { get; set; }

        [XmlElement("HardwareSetupSite")]
        public string HardwareSetupSite { get; set; }

        [XmlElement("HardwareSetupCluster")]
        public string HardwareSetupCluster { get; set; }

        [XmlElement("HardwareSetupDoor")]
        public string HardwareSetupDoor { get; set; }

        [XmlElement("HardwareSetupRelay")]
        public string HardwareSetupRelay { get; set; }

        [XmlElement("HardwareSetupInput")]
        public string HardwareSetupInput { get; set; }

        /// <summary>
        /// The accounts a field technician may work in.
        /// </summary>
        [XmlArray("TechnicianLoginAccounts")]
        [XmlArrayItem("TechnicianLoginAccount")]
        public List<TechnicianLoginAccountDTO> TechnicianLoginAccounts { get; set; }
    }

    /// <summary>
    /// An account of a field technician's login answer.
    /// </summary>
    public class TechnicianLoginAccountDTO
    {
        [XmlElement("AccountID")]
        public string AccountID { get; set; }

        [XmlElement("AccountName")]
        public string AccountName { get; set; }
    }

    /// <summary>
    /// An account: its id and its name.
    /// </summary>
    public class AccountDTO
    {
        public string ID { get; set; }

        public string Description { get; set; }
    }

    [XmlRoot("OperatorInfo")]
    public class OperatorInfoDTO : DataComponentDTO
    {
        [XmlElement("OperatorID")]
        public string OperatorId { get; set; }

        [XmlElement("OperatorPassword")]
        public string OperatorPassword { get; set; }

        [XmlElement("OperatorName")]
        public string OperatorName { get; set; }

        [XmlElement("OperatorLoginName")]
        public string OperatorLoginName { get; set; }

        [XmlElement("Email")]
        public string Email { get; set; }

        /// <summary>
        /// The operator's security level (its operator configuration).
        /// </summary>
        [XmlElement("FkOperatorConfig")]
        public string FkOperatorConfig { get; set; }

        /// <summary>
        /// The operator's workspace (its operator filter).
        /// </summary>
        [XmlElement("FkOperatorFilter")]
        public string FkOperatorFilter { get; set; }
    }

    /// <summary>
    /// The operator in the account it switched to, with that account's rights.
    /// </summary>
    [XmlRoot("AccountSettings")]
    public class AccountSettingsDTO : OperatorDTO
    {
        [XmlElement("AccountID")]
        public string AccountId { get; set; }

        [XmlElement("Hattrix")]
        public string IsHattrix { get; set; }
    }

    /// <summary>
    /// What a server tells of itself before any login: its SmartService version and the name of
    /// its connection.
    /// </summary>
    [XmlRoot("IsManagedAccess")]
    public class IsManagedAccessDTO : IRestResponse
    {
        [XmlElement("SmartServiceVersion")]
        public string SmartServiceVersion { get; set; }

        [XmlElement("ConnectionName")]
        public string ConnectionName { get; set; }
    }

    [XmlRoot("OperatorSpaces")]
    public class OperatorSpacesDTO : IRestResponse
    {
    }
}
