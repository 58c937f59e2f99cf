/*
 * Lock hardware on a door: a standard door lock or a magnetic lock.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum LockType
    {
        DoorLock = 0,
        MagneticLock = 1
    }
}
