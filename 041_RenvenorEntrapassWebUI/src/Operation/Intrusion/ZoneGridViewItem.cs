/*
 * Grid row for a zone; once InitializeBindings runs, view model image changes update both its
 * device icon and its small status icon.
 */
using System.Linq.Expressions;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion
{
  public class ZoneGridViewItem : IntrusionGridViewItem
  {
    public ZoneGridViewItem()
    {
    }

    public void InitializeBindings(ZoneGridViewItemViewModel viewModel)
    {
      this.viewModel = viewModel;
      Binding(viewModel, s => s.StatusImage).On(DeviceIcon, l => l.Image).OneWay();
      // Fills the small icon that the base constructor added on the right side.
      Binding(viewModel, s => s.SubStatusImage).On(smallStatusIcon, l => l.Image).OneWay();
    }
  }
}
