using System;
using System.Windows;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    /// <summary>
    /// Converter which determines the disability condition depending on the kt type and if the door is external.
    /// The returned boolean is used in Live View doors combobox to enable or disable the items'access & the items' visibility.
    /// </summary>
    public class HardwareSetupKT400ToEnabledConverter : HardwareSetupDoorOptionsToEnabledConverter
    {
        /// <summary>
        /// Show KT-400 internal reader with 2-door or elevator only
        /// </summary>
        protected override bool DisabilityCondition(DoorInfo door)
        {
            // Only TWO01 doors can be disabled, when they use multi-swipe or are not defined.
            // Every other controller stays enabled.
            return door.KTType == KTType.TWO01 && (door.DoorAccess == DoorAccess.SwipeMulti || !door.Define);
        }
    }
}
