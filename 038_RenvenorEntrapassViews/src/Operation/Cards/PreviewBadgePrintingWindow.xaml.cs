using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Cards
{
    /// <summary>
    /// The window of WindowType.PreviewBadgePrinting over PreviewBadgePrintingViewModel.
    /// </summary>
    public partial class PreviewBadgePrintingWindow : RadWindow
    {
        public PreviewBadgePrintingWindow()
        {
            InitializeComponent();
        }
    }
}
