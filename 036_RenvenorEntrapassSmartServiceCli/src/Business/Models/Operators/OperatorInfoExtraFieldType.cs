/*
 * None and Standard both equal zero, so they compare as the same value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators
{
    public enum OperatorInfoExtraFieldType
    {
        None = 0,
        Standard = 0
    }
}
