using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public class ControllerStepControl : ControlBase
    {
        private readonly ControllerWizardViewModel viewModel;
        private NStackPanel mainLayoutPanel;

        public ControllerStepControl(ControllerWizardViewModel viewModel)
        {
            this.viewModel = viewModel;
            mainLayoutPanel = new NStackPanel();
        }

        public override NWidget GetWidget() => mainLayoutPanel;
    }
}
