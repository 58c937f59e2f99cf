namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// A controller component.
    /// </summary>
    public interface IControllerModel : IComponent
    {
    }
}
