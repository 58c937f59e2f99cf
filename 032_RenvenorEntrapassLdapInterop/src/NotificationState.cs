namespace Renvenor.Entrapass.Ldap.Interop
{
    /// <summary>
    /// Add new states at the end so existing underlying values stay unchanged. The names after
    /// ListenerStopped are the other names the service and the tray give the same states.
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
        ServiceStopped,
        ListenerStopped,
        Heartbeat = KeepAlive,
        Error = SynchroFail,
        ExternalDatabasePullFailed = SynchroFail,
        Started = SynchroInProgress,
        Active = SynchroInProgress,
        ExternalDatabasePullStarted = SynchroInProgress,
        Stopped = SynchroSuccess,
        Idle = SynchroSuccess,
        SynchronizationCycleComplete = SynchroSuccess,
        Offline = ServiceUnavailable,
        ConnectionLost = ServiceUnavailable,
        Unknown = ServiceUnknown,
        ListeneningStopped = ListenerStopped,
        StoppedDueToError = ListenerStopped
    }
}
