namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// A module's type (ModuleBaseModel.ModuleType); the controller wizard adds ioSmart readers as type 1.
    /// </summary>
    public enum ModuleType
    {
        None = 0,
        SmartReader = 1,
        Keypad = 2
    }
}
