/*
 * Badge print states: None at zero, then requested, printing, a print failure, and printed,
 * verified, shipped and activated.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum PrintCardStateType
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
