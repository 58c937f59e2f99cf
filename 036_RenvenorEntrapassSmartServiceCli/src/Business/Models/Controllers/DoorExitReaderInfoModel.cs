namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public class DoorExitReaderInfoModel : ModelBase
    {
    }
}
