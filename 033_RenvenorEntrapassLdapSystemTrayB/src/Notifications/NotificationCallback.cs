using System;
using Renvenor.Entrapass.Ldap.Interop;

namespace Renvenor.Entrapass.Ldap.SystemTray.Business.Notifications
{
    /// <summary>
    /// WCF callback contract implementation for receiving notification from WCF service.
    /// </summary>
    internal class NotificationCallback : INotificationCallback
    {
        /// <summary>
        /// Callback to invoke after receiving notification from WCF service
        /// </summary>
        private readonly Action<NotificationStatus> _onNotification;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="onNotification"></param>
        public NotificationCallback( Action<NotificationStatus> onNotification )
        {
            // A null action is accepted; notifications are then dropped silently.
            _onNotification = onNotification;
        }

        /// <summary>
        /// Called by the WCF service to notify subscribers of NotificationStatus changes.
        /// </summary>
        public void NotifySynchroStatusToMyClients( NotificationStatus notif )
        {
            if (_onNotification != null)
            {
                // Invoked on whatever thread WCF delivers the callback on, so subscribers of
                // ObserveSynchronizationStatus run on that thread.
                _onNotification(notif);
            }
        }
    }
}
