namespace Renvenor.Entrapass.Ldap.Interop
{
    /// <summary>
    /// Add new states at the end so existing underlying values stay unchanged.
    /// </summary>
    public enum NotificationState
    {
        KeepAlive,
        SynchroFail,
        SynchroInProgress,
        SynchroSuccess,
        ServiceUnavailable,
        ServiceUnknown,
        ServiceStarted,
        ServiceStopped
    }
}
