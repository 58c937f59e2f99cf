/*
 * Builds a one-item context menu for a connection that shows its full status. It follows the
 * camera menu's pattern: the item is built disabled, enabled by Update, and dispatched by the
 * command type in its Tag.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public class ConnectionContextMenu: ContextMenuBase
    {
        public ContextMenuItemModel FullStatus { get; private set; }
        protected override void BuildContextMenu()
        {
            this.ContextMenu = new List<ContextMenuItemModelBase>();
            // Disabled at creation; Update is what makes it clickable.
            this.FullStatus = new ContextMenuItemModel(SR.FullStatus)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.StatusFullscreen), Tag = ConnectionCommandType.FullStatus, Enabled = false
            };
            this.ContextMenu.Add(this.FullStatus);
        }
        public void Update()
        {
            this.EnableAll();
        }

        public async Task ExecuteCommandAsync(int id, ConnectionCommandType commandType, CancellationToken cancellationToken)
        {
            // Only FullStatus has a case, so other command types are ignored.
            switch (commandType)
            {
                case ConnectionCommandType.FullStatus:
                    // The connection id and token are passed straight to the shared full-status
                    // display.
                    ContextMenus.ShowFullStatus(id, cancellationToken);
                    break;
            }
        }
    }
}
