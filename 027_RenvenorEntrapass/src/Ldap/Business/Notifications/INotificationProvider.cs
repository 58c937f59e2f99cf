/*
 * Covariant read side of notifications, exposing them as an observable stream.
 */
using System;

namespace Renvenor.Entrapass.Ldap.Business.Notifications
{
    public interface INotificationProvider<out TNotification>
    {
        IObservable<TNotification> ObserveNotification();
    }
}
