/*
 * Builds a controller context menu of three items (hard reset, soft reset, full status) and
 * carries out the chosen command for a controller id. BuildContextMenu creates each item disabled
 * and fills ContextMenu. Update switches the items on through the base EnableAll.
 * ExecuteCommandAsync switches on the command type: the two resets are awaited on the controller
 * service from ApplicationContext.Current, while full status is handed to
 * ContextMenus.ShowFullStatus without awaiting.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public class ControllerContextMenu : ContextMenuBase
    {
        public ContextMenuItemModel HardReset { get; private set; }
        public ContextMenuItemModel SoftReset { get; private set; }
        public ContextMenuItemModel FullStatus { get; private set; }

        protected override void BuildContextMenu()
        {
            // A new list is assigned, so calling this again replaces the old items instead of
            // adding duplicates.
            ContextMenu = new List<ContextMenuItemModelBase>();

            // Each item starts disabled until Update runs, and its Tag holds the matching
            // ControllerCommandType.
            HardReset = new ContextMenuItemModel(SR.HardReset)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Confirmation),
                Tag = ControllerCommandType.HardReset,
                Enabled = false
            };

            SoftReset = new ContextMenuItemModel(SR.SoftReset)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Confirmation),
                Tag = ControllerCommandType.SoftReset,
                Enabled = false
            };

            FullStatus = new ContextMenuItemModel(SR.FullStatus)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Warning),
                Tag = ControllerCommandType.FullStatus,
                Enabled = false
            };

            ContextMenu.Add(HardReset);
            ContextMenu.Add(SoftReset);
            ContextMenu.Add(FullStatus);
        }

        public void Update()
        {
            EnableAll();
        }

        public async Task ExecuteCommandAsync(int id, ControllerCommandType commandType, CancellationToken cancellationToken)
        {
            // Any command type without a case here falls through the switch and does nothing.
            switch (commandType)
            {
                case ControllerCommandType.HardReset:
                    await ApplicationContext.Current.ControllerService.HardResetAsync(id, cancellationToken);
                    break;
                    
                case ControllerCommandType.SoftReset:
                    await ApplicationContext.Current.ControllerService.SoftResetAsync(id, cancellationToken);
                    break;

                case ControllerCommandType.FullStatus:
                    // This call is not awaited, so the task can finish before the status view
                    // completes; the cancellation token is still passed on.
                    ContextMenus.ShowFullStatus(id, cancellationToken);
                    break;
            }
        }
    }
}
