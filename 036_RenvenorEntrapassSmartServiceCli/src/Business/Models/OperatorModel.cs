namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// The operator logged in to a SmartService; its session key goes with every command.
    /// </summary>
    public class OperatorModel : ModelBase
    {
        public string SessionKey
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
