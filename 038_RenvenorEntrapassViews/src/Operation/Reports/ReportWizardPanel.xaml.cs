using System.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// What the quick and custom report wizards' pages share, over their view model: the step, the
    /// error, the event type, the period, the output, the report's progress and the wizard's buttons.
    /// </summary>
    public partial class ReportWizardPanel : UserControl
    {
        public ReportWizardPanel()
        {
            InitializeComponent();
        }
    }
}
