namespace Renvenor.Entrapass.Ldap.Business.Models
{
    /// <summary>
    /// Negative values are unsuccessful ends, zero is idle, and positive values are success or
    /// running. The names after InProgress are the service interop's names for the same states.
    /// </summary>
    public enum SynchronizationState
    {
        Canceled = -3,
        Interupted = -2,
        Fail = -1,
        Waiting = 0,
        Success = 1,
        InProgress = 2,
        Undefined = Waiting,
        Initializing = Waiting,
        Starting = InProgress,
        Started = InProgress,
        Stopped = Success,
        Error = Fail
    }
}
