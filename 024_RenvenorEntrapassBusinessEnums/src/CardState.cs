namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// A card's state, sent to the server as its number (the card list's CardState filter).
    /// </summary>
    public enum CardState
    {
        Valid = 0,
        Invalid = 1,
        StolenOrLost = 2,
        PostDated = 3,
        Expired = 4,
        ToBeActivated = 5,
    }
}
