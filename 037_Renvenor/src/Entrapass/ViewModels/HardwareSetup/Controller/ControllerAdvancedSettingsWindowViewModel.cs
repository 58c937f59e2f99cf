namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Controller
{
    /// <summary>
    /// The controller's advanced settings window, on which the module and wireless lock delete
    /// confirmations ask (they use nothing of it but its type).
    /// </summary>
    public class ControllerAdvancedSettingsWindowViewModel : ChildWindowViewModelBase
    {
    }
}
