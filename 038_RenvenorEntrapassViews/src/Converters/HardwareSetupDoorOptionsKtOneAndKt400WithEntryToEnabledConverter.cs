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
    public class HardwareSetupDoorOptionsKtOneAndKt400WithEntryToEnabledConverter : HardwareSetupDoorOptionsToEnabledConverter
    {
        /// <summary>
        /// Conform to Entrapass
        /// </summary>
        protected override bool DisabilityCondition(DoorInfo door)
        {
            // Unlike the visibility converter, an external door is not disabled here. Only the
            // controller type matters.
            return (door.KTType != KTType.DL700 && door.KTType != KTType.TWO01);
        }
    }
}
