using System;
using System.Windows;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    /// <summary>
    /// Converter which determines the disability condition depending on the kt type and if the door is external.
    /// The returned boolean is used in Hardware Doors combobox to enable or disable the items'access & the items' visibility.
    /// </summary>
    public class HardwareSetupDoorOptionsToEnabledConverter : IValueConverter
    {
        /// <summary>
        /// The convertion is based on disability condition. To change the disability condition override appropriate method.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A null or non-door value stays enabled (true), or false when inverted.
            var door = value as DoorInfo;
            bool condition = true;

            if( door != null)
            {
                if( DisabilityCondition(door) )
                {
                    condition = false;
                }
            }

            //handle inverting the results
            if (parameter != null)
            {
                // The parameter "I", in either case, inverts the boolean.
                if (parameter.ToString().ToUpper() == "I")
                {
                    return !condition;
                }
            }
            
          
            return condition;

        }

        /// <summary>
        /// Determines disability condition
        /// </summary>
        protected virtual bool DisabilityCondition(DoorInfo door)
        {
            // Disabled only for multi-swipe access on DL700 or TWO01. Any other controller or
            // access mode stays enabled.
            return (door.KTType == KTType.DL700 && door.DoorAccess == DoorAccess.SwipeMulti) //KT-1 200 multiSwipe
                || (door.KTType == KTType.TWO01 && door.DoorAccess == DoorAccess.SwipeMulti); //KT-400 elevator
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
