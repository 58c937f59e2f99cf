namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow PostalLockSelection; the other members are the names callers use.
    /// </summary>
    public enum PostalLockSelections
    {
        UseCardNumber = 0,
        UseCardHolder = 1,
        Card = 2,
        CardHolder = 3
    }
}
