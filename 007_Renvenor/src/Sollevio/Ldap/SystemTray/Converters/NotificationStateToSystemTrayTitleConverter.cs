using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using Renvenor.Entrapass.Ldap.Interop;
using Renvenor.Entrapass.Ldap.SystemTray.Extensions;

namespace Renvenor.Entrapass.Ldap.SystemTray.Converters
{
    /// <summary>
    /// Produces the tray title; every state currently yields the assembly title.
    /// </summary>
    public class NotificationStateToSystemTrayTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Deferred so the assembly is only queried on the paths that return the default.
            Func<string> getDefaultText = () => Assembly.GetExecutingAssembly().GetAssemblyTitle();

            var state = value as NotificationState?;

            if (state == null)
                return getDefaultText();
            
            // Kept as a switch so per-state titles can be added as extra cases before the default.
            switch (state.Value)
            {
                default:
                    return getDefaultText();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
