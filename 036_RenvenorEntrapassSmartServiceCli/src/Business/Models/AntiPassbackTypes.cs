namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow AntiPassbackType; the other members are the names callers use.
    /// </summary>
    public enum AntiPassbackTypes
    {
        None = 0,
        SoftAntiPassback = 1,
        HardAntiPassback = 2,
        ControllerLocalArea = 3,
        Hard = 4,
        Soft = 5
    }
}
