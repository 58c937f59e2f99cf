/*
 * Base row for intrusion devices; its constructor adds a small image box, styled SmallStateIcon,
 * to the row's right side for subclasses to bind.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls.GridView;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion
{
  public abstract class IntrusionGridViewItem : DeviceGridViewItem
  {
    /// <summary>
    /// Assigned by each subclass's InitializeBindings.
    /// </summary>
    protected ViewModelBase viewModel;
    protected NImageBox smallStatusIcon;

    public IntrusionGridViewItem()
    {
      InitializeToolTip();
    }

    public void InitializeToolTip()
    {
      smallStatusIcon = new NImageBox { UserClass = "SmallStateIcon" };
      AddRightElement(smallStatusIcon);
    }
  }
}
