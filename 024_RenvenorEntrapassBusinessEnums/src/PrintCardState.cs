namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// Where a card's badge stands in its request and print (the server's PrintCardState); the
    /// server names the request's state BadgeRequested.
    /// </summary>
    public enum PrintCardState
    {
        None = 0,
        SentForRequest = 1,
        BadgeRequested = SentForRequest,
        RequestToPrint = 2,
        Printing = 3,
        FailedToPrint = 4,
        BadgePrinted = 5,
        BadgeVerified = 6,
        BadgeShipped = 7,
        BadgeActivated = 8
    }
}
