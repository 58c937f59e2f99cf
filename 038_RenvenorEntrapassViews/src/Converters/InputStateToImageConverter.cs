/*
 * Builds an input-point state icon from a ComponentStateInfo and an image-size string passed as
 * the converter parameter. MakeUri first checks the trouble, tamper and external-door flags, then
 * maps the State string onto one of a few icon names, and formats both into a relative pack path.
 * Convert wraps that Uri in a BitmapImage. It returns DependencyProperty.UnsetValue when the value
 * is not a ComponentStateInfo or when MakeUri yields no Uri.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Views.Converters
{
    public class InputStateToImageConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var componentStateInfo = value as ComponentStateInfo;
            if (componentStateInfo == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // The parameter is cast to string, so a non-string parameter throws
            // InvalidCastException; the same string is used as both the folder name and the
            // file-name suffix.
            var uri = MakeUri(componentStateInfo, (string)parameter);
            if (uri == null)
                return DependencyProperty.UnsetValue;
            return new BitmapImage(
                uri
                );
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
        
        private Uri MakeUri (ComponentStateInfo componentStateInfo, string imageSize)
        {
            string state;
            // Flags take precedence in this order: a trouble flag wins over tamper, and tamper
            // wins over external door. State is examined only when all three are false.
            if (componentStateInfo.IsTrouble)
                state = "Trouble";
            else if (componentStateInfo.IsTamper)
                state = "Tamper";
            else if (componentStateInfo.IsExternalDoor)
                state = "Normal_External";
            else switch (componentStateInfo.State)
                {
                    // State is matched exactly and case-sensitively, so "alarm" in lower case
                    // reaches the default branch.
                    case "NORMAL":
                    case "NORMALNOTSUPERVISED":
                        state = "Normal";
                        break;
                    case "ALARM":
                    case "ALARMNOTSUPERVISED":
                        state = "Alarm";
                        break;
                    case "ACTIVATE":
                    case "ACTIVATENOTSUPERVISED":
                    case "ACTIVATEOPERATOR":
                        state = "Activated";
                        break;
                    case "TROUBLE":
                    case "TROUBLENOTSUPERVISED":
                        state = "Trouble";
                        break;
                    case "TAMPER":
                    case "TAMPERNOTSUPERVISED":
                        state = "Tamper";
                        break;
                    // A null state means disconnected, while an unknown non-null state returns a
                    // null Uri, for which Convert returns UnsetValue.
                    case null:
                        state = "Disconnect";
                        break;
                    default:
                        return null;
                }

            // For example, state Alarm with parameter "16" gives
            // /Renvenor.Entrapass.Views.Themes;component/Icons/Input/States/16/Input_Alarm_16.png.
            var uriPath = string.Format("/Renvenor.Entrapass.Views.Themes;component/Icons/Input/States/{0}/Input_{1}_{0}.png", imageSize, state);
            return new Uri(uriPath, UriKind.Relative);
        }
    }
}
