/*
 * Four anti-passback choices valued 0 to 3, so an unset field holds None.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum AntiPassbackType
    {
        None,
        SoftAntiPassback,
        HardAntiPassback,
        ControllerLocalArea,
    }
}
