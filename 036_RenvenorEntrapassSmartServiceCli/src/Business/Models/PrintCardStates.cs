namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow PrintCardStateType; the other members are the names callers use.
    /// </summary>
    public enum PrintCardStates
    {
        None = 0,
        BadgeRequested = 1,
        RequestToPrint = 2,
        Printing = 3,
        FailedToPrint = 4,
        BadgePrinted = 5,
        BadgeVerified = 6,
        BadgeShipped = 7,
        BadgeActivated = 8
    }
}
