using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Ldap.Interop;

namespace Renvenor.Entrapass.Ldap.SystemTray.Business.Notifications
{
    /// <summary>
    /// Notification provider for the WCF service exposed interface.
    /// </summary>
    public interface INotificationProvider
    {
        /// <summary>
        /// Observe the LDAP service synchronization state
        /// </summary>
        /// <returns>Observable of NotificationStatus change</returns>
        IObservable<NotificationStatus> ObserveSynchronizationStatus();

        /// <summary>
        /// Start listening to notification from WCF service
        /// </summary>
        /// <returns>Success</returns>
        Task<bool> StartListener( CancellationToken ct );

        /// <summary>
        /// Stop listening to notification from WCF service
        /// </summary>
        /// <returns></returns>
        Task StopListener( CancellationToken ct );

        /// <summary>
        /// Ask the WCF service for a full synchronization.
        /// </summary>
        /// <returns></returns>
        Task ForceNotification( CancellationToken ct );
    }
}
