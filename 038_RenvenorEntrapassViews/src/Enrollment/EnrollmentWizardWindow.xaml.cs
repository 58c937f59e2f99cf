using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Enrollment
{
    /// <summary>
    /// The enrollment wizard of WindowType.EnrollmentWizard over EnrollmentWizardWindowViewModel (set as its data context by the window service).
    /// </summary>
    public partial class EnrollmentWizardWindow : RadWindow
    {
        public EnrollmentWizardWindow()
        {
            InitializeComponent();
        }
    }
}
