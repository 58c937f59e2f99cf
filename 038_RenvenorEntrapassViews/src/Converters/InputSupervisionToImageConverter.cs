using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    /// <summary>
    /// Builds the supervision icon of an input from its state and shunt source; the parameter gives
    /// the icon size folder and file suffix.
    /// </summary>
    public class InputSupervisionToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var componentStateInfo = value as ComponentStateInfo;

            // Without a state or shunt source, or while the input is activated or in alarm, no
            // supervision icon is shown; UnsetValue lets the binding fall back to its default. A
            // state MakeUri does not list (a null Uri) shows none either.
            if (componentStateInfo == null || componentStateInfo.State == null || 
                componentStateInfo.ShuntedBy == null || componentStateInfo.State == "ACTIVATE" || 
                componentStateInfo.State == "ALARM" )
            {
                return DependencyProperty.UnsetValue;
            }

            // The parameter is cast directly, so a non-string parameter throws; a null parameter
            // leaves the size parts of the path empty.
            var uri = MakeUri(componentStateInfo, (string)parameter);
            if (uri == null)
                return DependencyProperty.UnsetValue;
            return new BitmapImage(uri);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null for a state not listed (trouble, tamper, operator-activated…) and for a
        /// not-supervised state shunted by a source not listed (an input, a disarmed door, a delay…).
        /// </summary>
        private Uri MakeUri(ComponentStateInfo componentStateInfo, string imageSize)
        {
            string stateInfo;
            if (componentStateInfo.State == "NONE")
            {
                stateInfo = "SuperviseStateNone";
            }
            else if (componentStateInfo.State == "CONTINUOUS")
            {
                stateInfo = "SuperviseStateContinous";
            }
            else if (componentStateInfo.State == "REVERSE")
            {
                stateInfo = "SuperviseStateInvert";
            }
            else if (componentStateInfo.State == "NORMAL")
            {
                stateInfo = "SuperviseStateNormal";
            }
            else if (componentStateInfo.State == "NORMALNOTSUPERVISED" ||
                     componentStateInfo.State == "ALARMNOTSUPERVISED" ||
                     componentStateInfo.State == "ACTIVATENOTSUPERVISED" ||
                     componentStateInfo.State == "EXTERNAL")
            {
                // For the not-supervised states the icon depends on how the input is shunted:
                // manual or none shows no supervision, a temporary manual shunt shows the
                // temporary icon.
                if (componentStateInfo.ShuntedBy == "MANUAL" || componentStateInfo.ShuntedBy == "NONE")
                {
                    stateInfo = "SuperviseStateNone";
                }
                else if (componentStateInfo.ShuntedBy == "MANUALTEMPO")
                {
                    stateInfo = "SuperviseStateTemp";
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            // With size "16" and state "SuperviseStateNone" this gives
            // ".../Input/States/16/Input_SuperviseStateNone_16.png".
            var uriString = string.Format("/Renvenor.Entrapass.Views.Themes;component/Icons/Input/States/{0}/Input_{1}_{0}.png", imageSize, stateInfo);

            return new Uri(uriString, UriKind.Relative);
        }
    }
}
