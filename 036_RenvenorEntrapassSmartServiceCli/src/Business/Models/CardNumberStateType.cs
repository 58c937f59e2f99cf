/*
 * Validity of a card number; zero, the default, means valid.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum CardNumberStateType
    {
        Valid = 0,
        StolenLost = 1
    }
}
