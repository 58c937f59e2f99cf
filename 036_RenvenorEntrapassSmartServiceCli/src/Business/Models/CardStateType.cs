/*
 * Lifecycle states of a card, where zero, the default, is Valid.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum CardStateType
    {
        Valid = 0,
        Invalid = 1,
        StolenLost = 2,
        Pending = 3,
        PostDated = 3,
        Expired = 4,
        ToBeActivated = 5
    }
}
