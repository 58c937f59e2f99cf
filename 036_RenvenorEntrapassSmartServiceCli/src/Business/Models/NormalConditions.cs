namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow NormalConditionType; the other members are the names callers use.
    /// </summary>
    public enum NormalConditions
    {
        Closed = 0,
        Opened = 1,
        Normal = 2,
        NotNormal = 3
    }
}
