namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow CommissioningStateType; the other members are the names callers use.
    /// </summary>
    public enum CommissioningStates
    {
        Unknown = -1,
        None = 1,
        Requested = 2,
        NotDone = 4,
        Passed = 8,
        Failed = 16,
        Mixed = 32,
        NotCommissioned = None | Requested | NotDone,
        FailedCommissioning = Failed | Mixed
    }
}
