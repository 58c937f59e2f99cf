namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow DoorLockMode; the other members are the names callers use.
    /// </summary>
    public enum DoorLockModes
    {
        FailsSecure = 0,
        FailsSafe = 1,
        LockedIn = 2,
        Unlocked = 3
    }
}
