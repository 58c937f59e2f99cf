using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Forms;
using Renvenor.Entrapass.Ldap.Interop;
using Renvenor.Entrapass.Ldap.SystemTray.Controls;

namespace Renvenor.Entrapass.Ldap.SystemTray.Converters
{
    /// <summary>
    /// Turns a NotificationStatus into a balloon tip, or null when no tip should be shown.
    /// </summary>
    public class NotificationToToolTipConverter : IValueConverter
    {
        public string SynchroFailText { get; set; }
        public string SynchroInProgressText { get; set; }
        public string SynchroSuccessText { get; set; }
        public string ServiceStartedText { get; set; }
        public string ServiceStoppedText { get; set; }
        public int ToolTipTimeoutInMilliseconds { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var state = value as NotificationStatus;

            // Null covers both a missing value and a value of another type.
            if (state == null)
                return null;
            switch (state.State)
            {
                // Only failures append the status message, on its own line below the time.
                case NotificationState.ExternalDatabasePullFailed:
                    // Times are converted from UTC to local time and formatted with the invariant
                    // culture, so the layout does not follow the user's regional settings.
                    return new NotificationToolTip(ToolTipTimeoutInMilliseconds, SynchroFailText,
                        state.TimestampUtc.ToLocalTime().ToString(CultureInfo.InvariantCulture) + "\n" + state.Message, ToolTipIcon.Error);
                case NotificationState.ExternalDatabasePullStarted:
                    return new NotificationToolTip(ToolTipTimeoutInMilliseconds, SynchroInProgressText,
                        state.TimestampUtc.ToLocalTime().ToString(CultureInfo.InvariantCulture), ToolTipIcon.Info);
                case NotificationState.SynchronizationCycleComplete:
                    return new NotificationToolTip(ToolTipTimeoutInMilliseconds, SynchroSuccessText,
                        state.TimestampUtc.ToLocalTime().ToString(CultureInfo.InvariantCulture), ToolTipIcon.Info);
                case NotificationState.ServiceStarted:
                    return new NotificationToolTip(ToolTipTimeoutInMilliseconds, ServiceStartedText,
                        state.TimestampUtc.ToLocalTime().ToString(CultureInfo.InvariantCulture), ToolTipIcon.Info);
                // Service stop is shown as a warning; the other non-failure states use the info
                // icon.
                case NotificationState.ServiceStopped:
                    return new NotificationToolTip(ToolTipTimeoutInMilliseconds, ServiceStoppedText,
                        state.TimestampUtc.ToLocalTime().ToString(CultureInfo.InvariantCulture), ToolTipIcon.Warning);
            }
            // Any state not listed here produces no tip.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
