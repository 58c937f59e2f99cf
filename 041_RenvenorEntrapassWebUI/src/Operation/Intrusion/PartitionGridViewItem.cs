/*
 * Grid row for a partition; after construction, InitializeBindings attaches the view model whose
 * two images drive the row's icons.
 */
using System.Linq.Expressions;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion
{
  public class PartitionGridViewItem : IntrusionGridViewItem
  {
    public PartitionGridViewItem()
    {
    }

    public void InitializeBindings(PartitionGridViewItemViewModel viewModel)
    {
      this.viewModel = viewModel;
      // One way only: view model changes update the icons, and nothing flows back.
      Binding(viewModel, vm => vm.StatusImage).On(DeviceIcon, l => l.Image).OneWay();
      // Targets the small icon that the base constructor added on the right side.
      Binding(viewModel, vm => vm.SubStatusImage).On(smallStatusIcon, l => l.Image).OneWay();

    }
  }
}
