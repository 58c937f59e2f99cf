/*
 * Builds a one-item context menu for a camera that opens its live video in a new tab. The base
 * constructor calls BuildContextMenu, Update then enables the item, and ExecuteCommandAsync acts
 * on the command type carried in the chosen item's Tag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus {
    public class CameraContextMenu: ContextMenuBase
    {
        public ContextMenuItemModel ViewCameraLiveVideo { get; private set; }
        protected override void BuildContextMenu()
        {
            this.ContextMenu = new List<ContextMenuItemModelBase>();
            // The item is created disabled, so it cannot be picked until Update runs.
            this.ViewCameraLiveVideo = new ContextMenuItemModel(SR.DisplayLive)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Video), Tag = CameraCommandType.Display, Enabled = false
            };
            this.ContextMenu.Add(this.ViewCameraLiveVideo);
        }
        public void Update()
        {
            this.EnableAll();
        }

        public async Task ExecuteCommandAsync(int id, CameraCommandType commandType, CancellationToken cancellationToken)
        {
            // Only Display is handled; any other command type does nothing.
            if (commandType == CameraCommandType.Display)
            {
                // The tab is given a factory lambda rather than a built view, and the view it
                // creates shows live video with no start time.
                ApplicationContext.Current.MainTab.AddTabPage(
                    ApplicationContext.Current.Menu.OperationVideoMenu, () =>
                    {
                        return new VideoView(id, CameraMode.Live, default(DateTime?), CVideoDataObject.DataType.Camera);
                    });
            }
        }
     
    }
}
