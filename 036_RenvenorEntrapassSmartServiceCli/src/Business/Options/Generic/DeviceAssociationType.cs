/*
 * Enumerates device association filters: All 0, AssociatedOnly 1, NotAssociatedOnly 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Options.Generic
{
    public enum DeviceAssociationType
    {
        All,
        AssociatedOnly,
        NotAssociatedOnly
    }
}
