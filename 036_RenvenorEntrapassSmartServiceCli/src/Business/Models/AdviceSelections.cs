namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow AdviceSelectionType; the other members are the names callers use.
    /// </summary>
    public enum AdviceSelections
    {
        None = 0,
        Always = 1,
        Once = 2,
        Date = 3,
        DateOnce = 4,
        Disabled = 5
    }
}
