/*
 * Same names and values as DoorAccess, but a separate type, so moving a value between the two
 * needs a cast.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum DoorType
    {
        Access,
        Entry,
        Exit,
    }
}
