namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow CardStateType; the members are the names callers use.
    /// </summary>
    public enum CardStates
    {
        Valid = 0,
        Invalid = 1,
        LostStolen = 2,
        Pending = 3,
        Expired = 4,
        ToBeActivated = 5
    }
}
