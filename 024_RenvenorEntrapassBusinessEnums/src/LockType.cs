/*
 * Two lock types; DoorLock is 0 and so is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum LockType
    {
        DoorLock,
        MagneticLock,
    }
}
