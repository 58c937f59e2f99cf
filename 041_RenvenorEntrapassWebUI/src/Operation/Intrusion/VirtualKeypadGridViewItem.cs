/*
 * Grid row for a virtual keypad; InitializeBindings ties only the main device icon to StatusImage,
 * so the inherited small status icon is left unbound.
 */
using System.Linq.Expressions;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion
{
  public class VirtualKeypadGridViewItem : IntrusionGridViewItem
  {
    public VirtualKeypadGridViewItem()
    {
    }

    public void InitializeBindings(VirtualKeypadGridViewItemViewModel viewModel)
    {
      this.viewModel = viewModel;
      Binding(viewModel, s => s.StatusImage).On(DeviceIcon, l => l.Image).OneWay();
    }
  }
}
