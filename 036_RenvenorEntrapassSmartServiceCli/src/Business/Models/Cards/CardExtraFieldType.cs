/*
 * None, Standard and All all equal zero, so the three names are one value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public enum CardExtraFieldType
    {
        None = 0,
        Standard = 0,
        All = 0
    }
}
