/*
 * Which door an action targets: the first, the second, or both.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum SelectDoorType
    {
        Door1 = 0,
        Door2 = 1,
        Door1And2 = 2,
    }
}
