/*
 * Decides whether a menu button is the selected one by comparing the current SelectedMenuEnum
 * value against the menu name passed as the converter parameter. It returns a boolean and never
 * null. The binding is one-way.
 */
using System;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.Views.Converters
{
    public class SelectedMenuConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns false if value is not a SelectedMenuEnum or if parameter is not a non-blank
            // string.
            if (value is SelectedMenuEnum && !string.IsNullOrWhiteSpace(parameter as String))
            {
                var menuName = (string)parameter;
                switch ((SelectedMenuEnum)value)
                {
                    // The name comparison is exact and case-sensitive. For example, Operation with
                    // "OPERATION" gives true, but with "operation" it gives false.
                    case SelectedMenuEnum.None:
                        return false;
                    case SelectedMenuEnum.DockedViews:
                        return menuName == "DOCKVIEWS";
                    case SelectedMenuEnum.Operation:
                        return menuName == "OPERATION";
                    case SelectedMenuEnum.Configuration:
                        return menuName == "CONFIGURATION";
                    case SelectedMenuEnum.HardwareSetup:
                        return menuName == "HARDWARESETUP";
                    case SelectedMenuEnum.Tool:
                        return menuName == "TOOL";
                    default:
                        return false;
                }
            }
            return false;
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
