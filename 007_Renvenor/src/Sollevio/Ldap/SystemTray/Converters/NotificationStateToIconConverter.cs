using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Data;
using Renvenor.Entrapass.Ldap.Interop;

namespace Renvenor.Entrapass.Ldap.SystemTray.Converters
{
    /// <summary>
    /// Maps a notification state to a tray icon loaded from one of four file paths set in XAML.
    /// </summary>
    public class NotificationStateToIconConverter : IValueConverter
    {
        public string SuccessState { get; set; }
        public string InProgressState { get; set; }
        public string FailState { get; set; }
        public string UnknownState { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string iconPath;
            // Anything that is not a NotificationState, including null, falls back to the
            // unknown-state icon.
            if (!(value is NotificationState))
                iconPath = UnknownState;
            else 
                switch ((NotificationState) value)
                {
                        case NotificationState.SynchronizationCycleComplete:
                        case NotificationState.ServiceStarted:
                            iconPath = SuccessState;
                            break;
                        case NotificationState.ExternalDatabasePullStarted:
                            iconPath = InProgressState;
                            break;
                        case NotificationState.ExternalDatabasePullFailed:
                            iconPath = FailState;
                            break;
                        default:
                            iconPath = UnknownState;
                            break;
                }

            // The chosen path must point to a readable image file, otherwise the Bitmap
            // constructor throws.
            using (var trayIconBitmap = new Bitmap(iconPath))
            {
                var hIcon = trayIconBitmap.GetHicon();
                try
                {
                    // The returned icon owns a copy of the handle from GetHicon.
                    using (var wrapper = Icon.FromHandle(hIcon))
                        return (Icon) wrapper.Clone();
                }
                finally
                {
                    DestroyIcon(hIcon);
                }
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
