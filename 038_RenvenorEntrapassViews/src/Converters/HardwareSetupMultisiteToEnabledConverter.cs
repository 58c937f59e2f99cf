using System;
using System.Windows;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    /// <summary>
    /// Converter which determines the disability for MultiSite gateway/KT-400
    /// </summary>
    public class HardwareSetupMultisiteToEnabledConverter : HardwareSetupDoorOptionsToEnabledConverter 
    {
        /// <summary>
        /// Determines disability condition for MultiSite gateway/KT-400
        /// </summary>
        protected override bool DisabilityCondition(DoorInfo door)
        {
            // Enabled for every TWO01 door. A DL700 door is enabled only when it has a MultiSite
            // gateway, and all other types are disabled.
            return door.KTType != KTType.TWO01 && (door.KTType != KTType.DL700 || !door.HasMultiSiteGateway);
        }
    }
}
