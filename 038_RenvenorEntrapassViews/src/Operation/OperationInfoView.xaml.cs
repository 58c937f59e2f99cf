using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation;

namespace Renvenor.Entrapass.Views.Operation
{
    /// <summary>
    /// The menu page over OperationInfoViewModel: a tile per item the operator's rights allow.
    /// </summary>
    public partial class OperationInfoView : Page
    {
        public OperationInfoView()
        {
            InitializeComponent();
            DataContext = new OperationInfoViewModel();
        }
    }
}
