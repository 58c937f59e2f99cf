/*
 * Anti-passback modes, from none through soft, hard and controller local area.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum AntiPassbackType
    {
        None = 0,
        SoftAntiPassback = 1,
        HardAntiPassback = 2,
        ControllerLocalArea = 3
    }
}
