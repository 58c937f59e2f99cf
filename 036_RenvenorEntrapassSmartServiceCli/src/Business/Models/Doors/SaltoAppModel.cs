namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// Whether the Salto application and its TCP link run on the server (1 when running).
    /// </summary>
    public class SaltoAppModel : ModelBase
    {
        public int AppRunning { get => GetProperty<int>(); set => SetProperty(value); }

        public int TcpRunning { get => GetProperty<int>(); set => SetProperty(value); }
    }
}
