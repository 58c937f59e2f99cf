/*
 * Enumerates relay filters: AssignedOnly 0, UnassignedOnly 1, All 2, so All is not the default.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    public enum RelayState
    {
        AssignedOnly,
        UnassignedOnly,
        All
    }
}
