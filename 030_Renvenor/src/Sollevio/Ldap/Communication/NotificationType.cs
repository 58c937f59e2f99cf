/*
 * Kinds of notification, from a sync request through to its outcome.
 */
namespace Renvenor.Entrapass.Ldap.Communication
{
    public enum NotificationType
    {
        SyncRequested,
        SyncStarted,
        SyncSucceeded,
        SyncWarning,
        SyncFailed
    }
}
