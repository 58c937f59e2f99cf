using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesInformation
{
    public class KtesInformationControl : ControlBase
    {
        private readonly KtesControllerViewModel viewModel;
        private NStackPanel mainLayoutPanel;

        public KtesInformationControl(KtesControllerViewModel viewModel)
        {
            this.viewModel = viewModel;
            mainLayoutPanel = new NStackPanel();
        }

        public override NWidget GetWidget() => mainLayoutPanel;
    }
}
