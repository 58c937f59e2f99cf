namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// A module's class (ModuleItemModel.ModuleClass); the controller wizard adds ioSmart reader modules as class 9.
    /// </summary>
    public enum ModuleClass
    {
        DoorIOExpanded = 9
    }
}
