using System.Windows.Controls;

namespace Renvenor.Entrapass.Views
{
    /// <summary>
    /// The program's root: the top frame (the named "TopFrame" navigation service) above the main
    /// frame (the default navigation service), which starts on the start page.
    /// </summary>
    public partial class Master : UserControl
    {
        public Master()
        {
            InitializeComponent();
        }

        public Frame GetFrame()
        {
            return MainFrame;
        }

        public Frame GetTopFrame()
        {
            return TopFrame;
        }
    }
}
