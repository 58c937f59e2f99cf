namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow CardNumberStateType; the other members are the names callers use.
    /// </summary>
    public enum CardNumberStates
    {
        Valid = 0,
        StolenLost = 1
    }
}
