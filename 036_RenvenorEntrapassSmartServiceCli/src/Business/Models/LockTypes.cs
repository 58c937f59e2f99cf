namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow LockType; the other members are the names callers use.
    /// </summary>
    public enum LockTypes
    {
        DoorLock = 0,
        MagneticLock = 1,
        FailSafe = 2,
        FailSecure = 3
    }
}
