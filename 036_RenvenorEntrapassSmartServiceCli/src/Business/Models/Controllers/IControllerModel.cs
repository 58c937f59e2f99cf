namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public interface IControllerModel
    {
        int Id { get; }
    }
}
