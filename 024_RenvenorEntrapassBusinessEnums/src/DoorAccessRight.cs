/*
 * Valued 0 to 2 in order of rising access, so AccessDenied is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum DoorAccessRight
    {
        AccessDenied,
        ReadOnly,
        AccessPermitted,
    }
}
