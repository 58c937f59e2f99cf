using System.Windows.Controls;

namespace Renvenor.Entrapass.Views.Login
{
    /// <summary>
    /// The forgotten password window over ForgottenPasswordViewModel.
    /// </summary>
    public partial class ForgottenPasswordWindow : ChildWindow
    {
        public ForgottenPasswordWindow()
        {
            InitializeComponent();
        }
    }
}
