/*
 * Contravariant write side of notifications, accepting one notification per call.
 */
namespace Renvenor.Entrapass.Ldap.Business.Notifications
{
    public interface INotificationPusher<in TNotification>
    {
        void PushNotification(TNotification notification);
    }
}
