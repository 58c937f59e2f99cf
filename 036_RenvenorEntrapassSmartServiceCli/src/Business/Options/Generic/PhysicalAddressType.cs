/*
 * Enumerates physical address types by position, from OperatorValue 0 through Virtual 4.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Options.Generic
{
    public enum PhysicalAddressType
    {
        OperatorValue,
        Before,
        After,
        None,
        Virtual
    }
}
