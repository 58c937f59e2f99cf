using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov.UI;
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
  public class VideoViewContextMenu : ContextMenuBase
  {
    public ContextMenuItemModel ViewVideo { get; private set; }

    public ContextMenuItemModel Delete { get; private set; }

    /// <summary>
    /// ViewVideo starts disabled and Delete collapsed until one of the Update overloads is called.
    /// </summary>
    protected override void BuildContextMenu()
    {
      ContextMenu = new List<ContextMenuItemModelBase>();
      ViewVideo = new ContextMenuItemModel(SR.DisplayLive)
      {
        Icon = CImageBoxVariable.CreateImageBox(ImageType.PlayVideo),
        Tag = VideoViewCommandType.Display,
        Enabled = false
      };
      Delete = new ContextMenuItemModel(SR.ViewVideo)
      {
        Icon = CImageBoxVariable.CreateImageBox(ImageType.Hide),
        Tag = VideoViewCommandType.Delete,
        Visibility = ENVisibility.Collapsed
      };
      ContextMenu.Add(ViewVideo);
      ContextMenu.Add(Delete);
    }

    public void Update()
    {
      // With no view id only the live display entry is shown and enabled.
      Delete.Visibility = ENVisibility.Collapsed;
      ViewVideo.Visibility = ENVisibility.Visible;
      ViewVideo.Enabled = true;
    }

    /// <summary>
    /// viewId is not read; calling this overload alone switches the menu to show only the hide
    /// entry.
    /// </summary>
    public void Update(int viewId)
    {
      ViewVideo.Visibility = ENVisibility.Collapsed;
      ViewVideo.Enabled = false;
      Delete.Visibility = ENVisibility.Visible;
    }

    public async Task ExecuteCommandAsync(
      int id,
      VideoViewCommandType commandType,
      CancellationToken cancellationToken)
    {
      // Only Display does anything here; the Delete command sends nothing from this method.
      if (commandType != VideoViewCommandType.Display)
        return;
      // Opens a live view with no start time, treating the id as a saved view rather than a
      // camera.
#if !NO_VIDEO_MAPS
      ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OperationVideoMenu, () => new VideoView(id, CameraMode.Live, default(DateTime?), CVideoDataObject.DataType.View));
#endif
    }
  }
}
