using System;
using System.Collections.Generic;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The signed-in operator as the client shows it: identity, session, the menus its rights open
    /// and the notices shown at login.
    /// </summary>
    public class Operator
    {
        private const string Enabled = "Enable";

        /// <summary>
        /// The operator of a context where no one is signed in.
        /// </summary>
        public static readonly Operator Empty = new Operator();

        private readonly OperatorDTO loginAnswer;

        public Operator()
        {
        }

        /// <summary>
        /// The operator of the server's login answer, holding the session it opened.
        /// </summary>
        public Operator(OperatorDTO dto)
        {
            OperatorId = dto.OperatorID;
            SdKey = Guid.Parse(dto.SessionKey);
            OperatorLoginName = dto.UserName;
            OperatorName = dto.OperatorName;
            LanguageCode = dto.LanguageCode;
            TechnicianLoginAccount = dto.TechnicianLoginAccounts;
            loginAnswer = dto;
            RefreshPermissions();
        }

        /// <summary>
        /// Sets the menu rights from the settings of the account switched to or, with none, from
        /// the login answer.
        /// </summary>
        public void RefreshPermissions()
        {
            var rights = AccountSettings ?? loginAnswer;
            if (rights == null)
            {
                return;
            }

            IsMenuOperationEnabled = rights.OperationMenu == Enabled;
            IsMenuOperationCardEnabled = rights.OperationUserMenu == Enabled;
            IsMenuOperationEventEnabled = rights.OperationEventMenu == Enabled;
            IsMenuOperationVideoEnabled = rights.OperationVideoMenu == Enabled;
            IsMenuOperationMapEnabled = rights.OperationMapMenu == Enabled;
            IsMenuOperationDoorEnabled = rights.OperationDoorMenu == Enabled;
            IsMenuOperationRelayEnabled = rights.OperationRelayMenu == Enabled;
            IsMenuOperationInputEnabled = rights.OperationInputMenu == Enabled;
            IsMenuOperationIntrusionEnabled = rights.OperationIntegratedPanelMenu == Enabled;
            IsMenuOperationReportEnabled = rights.OperationReportMenu == Enabled;
            IsMenuConfigurationEnabled = rights.ConfigurationMenu == Enabled;
            IsMenuCardEnabled = rights.ConfigurationUserMenu == Enabled;
            IsMenuConfigurationAccessLevelEnabled = rights.ConfigurationAccessLevelMenu == Enabled;
            IsMenuConfigurationSchedulesEnabled = rights.ConfigurationScheduleMenu == Enabled;
            IsMenuConfigurationHolidayEnabled = rights.ConfigurationHolidayMenu == Enabled;
            IsMenuConfigurationTenantsEnabled = rights.ConfigurationTenantListMenu == Enabled;
            IsMenuHardwareSetupEnabled = rights.HardwareSetupMenu == Enabled;
            IsMenuHardwareSetupSiteEnabled = rights.HardwareSetupSite == Enabled;
            IsMenuHardwareSetupControllerEnabled = rights.HardwareSetupCluster == Enabled;
            IsMenuHardwareSetupDoorEnabled = rights.HardwareSetupDoor == Enabled;
            IsMenuHardwareSetupRelayEnabled = rights.HardwareSetupRelay == Enabled;
            IsMenuHardwareSetupInputEnabled = rights.HardwareSetupInput == Enabled;
            HideCardType = rights.HideCardType.ToEnum<VisibilityRight>();
            BadgeCanBePrinted = rights.PrintBadgeRight == "Enabled";
            BadgeCanBeRequested = string.Equals(rights.BadgeCanBeRequested, "True", StringComparison.OrdinalIgnoreCase);
        }

        public string OperatorId { get; set; }

        /// <summary>
        /// The key of the operator's session, sent with every call.
        /// </summary>
        public Guid SdKey { get; set; }

        /// <summary>
        /// Whether the operator's new schedules are extended (up to 20 intervals).
        /// </summary>
        public bool ExtendedSchedule { get; set; }
        public string OperatorLoginName { get; set; }

        public string OperatorName { get; set; }

        public string LanguageCode { get; set; }

        public bool IsMenuOperationEnabled { get; set; }
        public bool IsMenuOperationCardEnabled { get; set; }
        public bool IsMenuOperationEventEnabled { get; set; }
        public bool IsMenuOperationVideoEnabled { get; set; }
        public bool IsMenuOperationMapEnabled { get; set; }
        public bool IsMenuOperationDoorEnabled { get; set; }
        public bool IsMenuOperationRelayEnabled { get; set; }
        public bool IsMenuOperationInputEnabled { get; set; }
        public bool IsMenuOperationIntrusionEnabled { get; set; }
        public bool IsMenuOperationReportEnabled { get; set; }
        public bool IsMenuConfigurationEnabled { get; set; }
        public bool IsMenuCardEnabled { get; set; }
        public bool IsMenuConfigurationAccessLevelEnabled { get; set; }
        public bool IsMenuConfigurationSchedulesEnabled { get; set; }
        public bool IsMenuConfigurationHolidayEnabled { get; set; }
        public bool IsMenuConfigurationTenantsEnabled { get; set; }
        public bool IsMenuHardwareSetupEnabled { get; set; }
        public bool IsMenuHardwareSetupSiteEnabled { get; set; }
        public bool IsMenuHardwareSetupControllerEnabled { get; set; }
        public bool IsMenuHardwareSetupDoorEnabled { get; set; }
        public bool IsMenuHardwareSetupRelayEnabled { get; set; }
        public bool IsMenuHardwareSetupInputEnabled { get; set; }

        /// <summary>
        /// Whether the operator sees the card type of a card.
        /// </summary>
        public VisibilityRight HideCardType { get; set; }

        /// <summary>
        /// Whether the operator may print a card's badge, and request one.
        /// </summary>
        public bool BadgeCanBePrinted { get; set; }

        public bool BadgeCanBeRequested { get; set; }

        public PagePermissions DeviceSitePagePermissions { get; } = new PagePermissions();

        public PagePermissions ClusterPagePermissions { get; } = new PagePermissions();

        /// <summary>
        /// The operators' page: the login answer carries no page rights, so it grants nothing.
        /// </summary>
        public PagePermissions OperatorPagePermissions { get; } = new PagePermissions();

        /// <summary>
        /// The accounts the operator, a field technician, may work in.
        /// </summary>
        public List<TechnicianLoginAccountDTO> TechnicianLoginAccount { get; set; }

        public bool SwitchedAccount { get; set; }

        public AccountInfo CurrentAccount { get; set; }

        public AccountSettingsDTO AccountSettings { get; set; }

        public int AccountID { get; set; }

        public bool IsHattrix { get; set; }

        public string SystemLoginMessage { get; set; }

        public string MasterAccountLoginMessage { get; set; }

        public string AccountLoginMessage { get; set; }

        public string OperatorLoginMessage { get; set; }
    }
}
