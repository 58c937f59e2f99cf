/*
 * Implicit values 0 to 2 follow declaration order, so reordering members changes them.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum KtSubType
    {
        Pelreria,
        NxIS1,
        NxIS2
    }
}
