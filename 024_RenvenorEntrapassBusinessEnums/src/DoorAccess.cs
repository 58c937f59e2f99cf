/*
 * Three values 0 to 2, so Access is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum DoorAccess
    {
        Access,
        Entry,
        Exit,
    }
}
