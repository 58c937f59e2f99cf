namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow EventSeverityType; the other members are the names callers use.
    /// </summary>
    public enum EventSeverity
    {
        Normal = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }
}
