namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public class LineStatusModel : ModelBase
    {
    }
}
