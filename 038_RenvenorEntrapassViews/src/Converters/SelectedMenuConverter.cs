using System;
using System.Windows.Data;
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.Views.Converters
{
    /// <summary>
    /// Returns true when the selected menu matches the name given as the parameter, so a menu item
    /// can show itself as selected.
    /// </summary>
    public class SelectedMenuConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A missing, blank or non-string parameter always gives false.
            if (value is SelectedMenuEnum && !string.IsNullOrWhiteSpace(parameter as String))
            {
                var pc1 = (string)parameter;
                switch ((SelectedMenuEnum)value)
                {
                    // None never matches, whatever the parameter is.
                    case SelectedMenuEnum.None:
                        return false;
                    case SelectedMenuEnum.DockedViews:
                        // Names are compared exactly, with case, against the upper-case names used
                        // in the view.
                        return pc1 == "DOCKVIEWS";
                    case SelectedMenuEnum.Operation:
                        return pc1 == "OPERATION";
                    case SelectedMenuEnum.Configuration:
                        return pc1 == "CONFIGURATION";
                    case SelectedMenuEnum.HardwareSetup:
                        return pc1 == "HARDWARESETUP";
                    case SelectedMenuEnum.Tool:
                        return pc1 == "TOOL";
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
