namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// AccountSettingsModel
    /// </summary>
    public class AccountSettingsModel : OperatorModel
    {
    }
}
