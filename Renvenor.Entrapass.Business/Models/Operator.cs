using System;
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
            IsMenuOperationEnabled = dto.OperationMenu == Enabled;
            IsMenuOperationCardEnabled = dto.OperationUserMenu == Enabled;
            IsMenuOperationEventEnabled = dto.OperationEventMenu == Enabled;
            IsMenuOperationVideoEnabled = dto.OperationVideoMenu == Enabled;
            IsMenuOperationMapEnabled = dto.OperationMapMenu == Enabled;
            IsMenuOperationDoorEnabled = dto.OperationDoorMenu == Enabled;
            IsMenuOperationRelayEnabled = dto.OperationRelayMenu == Enabled;
            IsMenuOperationInputEnabled = dto.OperationInputMenu == Enabled;
            IsMenuOperationIntrusionEnabled = dto.OperationIntegratedPanelMenu == Enabled;
            IsMenuOperationReportEnabled = dto.OperationReportMenu == Enabled;
            IsMenuConfigurationEnabled = dto.ConfigurationMenu == Enabled;
            IsMenuCardEnabled = dto.ConfigurationUserMenu == Enabled;
            IsMenuConfigurationAccessLevelEnabled = dto.ConfigurationAccessLevelMenu == Enabled;
            IsMenuConfigurationSchedulesEnabled = dto.ConfigurationScheduleMenu == Enabled;
            IsMenuConfigurationHolidayEnabled = dto.ConfigurationHolidayMenu == Enabled;
            IsMenuConfigurationTenantsEnabled = dto.ConfigurationTenantListMenu == Enabled;
            IsMenuHardwareSetupEnabled = dto.HardwareSetupMenu == Enabled;
            IsMenuHardwareSetupSiteEnabled = dto.HardwareSetupSite == Enabled;
            IsMenuHardwareSetupControllerEnabled = dto.HardwareSetupCluster == Enabled;
            IsMenuHardwareSetupDoorEnabled = dto.HardwareSetupDoor == Enabled;
            IsMenuHardwareSetupRelayEnabled = dto.HardwareSetupRelay == Enabled;
            IsMenuHardwareSetupInputEnabled = dto.HardwareSetupInput == Enabled;
            HideCardType = dto.HideCardType.ToEnum<VisibilityRight>();
            BadgeCanBePrinted = dto.PrintBadgeRight == "Enabled";
            BadgeCanBeRequested = string.Equals(dto.BadgeCanBeRequested, "True", StringComparison.OrdinalIgnoreCase);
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

        public string SystemLoginMessage { get; set; }

        public string MasterAccountLoginMessage { get; set; }

        public string AccountLoginMessage { get; set; }

        public string OperatorLoginMessage { get; set; }
    }
}
