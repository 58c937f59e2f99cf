namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public interface IControllerModel
    {
    }
}
