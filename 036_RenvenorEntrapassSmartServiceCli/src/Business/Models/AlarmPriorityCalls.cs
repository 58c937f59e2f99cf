namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow AlarmPriorityCallType; the other members are the names callers use.
    /// </summary>
    public enum AlarmPriorityCalls
    {
        DoNotCall = 0,
        CallImmediately = 1,
        CallWhenScheduled = 2
    }
}
