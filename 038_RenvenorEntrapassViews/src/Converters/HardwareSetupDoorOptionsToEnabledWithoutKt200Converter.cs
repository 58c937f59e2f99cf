using System;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    /// <summary>
    /// Converter which determines the disability condition depending on the kt type and if the door is external.
    /// The returned boolean is used in Hardware Doors combobox to enable or disable the items'access & the items' visibility.
    /// </summary>
    public class HardwareSetupDoorOptionsToEnabledWithoutKt200Converter : HardwareSetupDoorOptionsToEnabledConverter
    {
        /// <summary>
        /// Determines disability condition
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The base has already applied any "I" inversion. When inverted, both parts are inverted
            // separately and then combined with OR, so the inverted output is the negation of the
            // normal output.
            bool disableStandard = (bool)base.Convert(value, targetType, parameter, culture);

            var door = value as DoorInfo;
            bool disableKT200 = true;
            if (door != null)
            {
                // This part requires a controller type other than None. A null or non-door value
                // passes it.
                disableKT200 = door.KTType != KTType.None;
            }

            //handle inverting the results
            if (parameter != null)
            {
                if (parameter.ToString().ToUpper() == "I")
                {
                    disableKT200 = !disableKT200;
                    return disableStandard || disableKT200;
                }
            }
            

            return disableStandard && disableKT200;
        }
    }
}
