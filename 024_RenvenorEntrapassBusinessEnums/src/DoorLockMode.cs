/*
 * Two lock modes; FailsSecure is 0 and so is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum DoorLockMode
    {
        FailsSecure,
        FailsSafe,
    }
}
