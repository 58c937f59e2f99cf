using System;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    /// <summary>
    /// Converter which determines the disability condition depending on the kt type and if the door is external.
    /// The returned boolean is used in Live View doors combobox to enable or disable the items'access & the items' visibility.
    /// </summary>
    public class HardwaresSetupDoorOptionsKtOneAndKt400WithEntryToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// The convertion is based on disability condition. To change the disability condition override appropriate method.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A null or non-door value skips the condition and stays Visible, or Collapsed when
            // inverted.
            var door = value as DoorInfo;
            var visibility = System.Windows.Visibility.Visible;

            if (door != null)
            {
                if (DisabilityCondition(door))
                {
                    visibility = System.Windows.Visibility.Collapsed;
                }
            }
            //handle inverting the results
            if (parameter != null)
            {
                // The parameter "I", in either case, swaps Visible and Collapsed.
                if (parameter.ToString().ToUpper() == "I")
                {
                    return visibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                }
            }
            return visibility;            
        }

        /// <summary>
        /// Base disability condition.
        /// Disabled if it's an external door and a door not with an access control reader.
        /// </summary>
        /// <param name="door">door information received from viewModel</param>
        /// <returns>true/false</returns>
        protected virtual bool DisabilityCondition(DoorInfo door)
        {
            // Disabled unless the controller is DL700 or TWO01. An external door is always
            // disabled, whatever its controller.
            return (door.KTType != KTType.DL700 && door.KTType != KTType.TWO01) || door.ExternalDoor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
