/*
 * Shows an element only for a door whose KT type is TWO01 or DL700 and that is not an external
 * door. With the parameter "MultiSwipe", the door also must not be an elevator cab. Null or
 * non-door input gives Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    public class KT400CompatibleToVisilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var door = value as DoorInfo;
            var condition = true;

            if (door != null)
            {
                // The parameter is compared case-sensitively. For example, an internal DL700 door
                // with ElevatorCab set and the parameter "MultiSwipe" yields condition false, so
                // the element collapses.
                if (parameter != null && parameter.ToString() == "MultiSwipe")
                    condition = !door.ElevatorCab;
                else
                    condition = true;
                
                // The single & is the non-short-circuit AND on bools; here it gives the same
                // result as &&.
                if ((door.KTType == KTType.TWO01 || door.KTType == KTType.DL700) && !door.ExternalDoor & condition)
                    return Visibility.Visible;
            }
            
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
