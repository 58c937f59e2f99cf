/*
 * Offers a single Full status entry for intrusion panels. BuildContextMenu creates it disabled,
 * Update enables it through the base class's EnableAll, and ExecuteCommandAsync opens the
 * full-status view for the given panel id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public class IntrusionPanelContextMenu : ContextMenuBase
    {
        public ContextMenuItemModel FullStatus { get; private set; }

        protected override void BuildContextMenu()
        {
            ContextMenu = new List<ContextMenuItemModelBase>();
            FullStatus = new ContextMenuItemModel(SR.FullStatus) { Icon = CImageBoxVariable.CreateImageBox(ImageType.FullStatus), Tag = IntrusionPanelCommandType.FullStatus, Enabled = false };

            ContextMenu.Add(FullStatus);
        }

        public void Update()
        {
            EnableAll();
        }

        /// <summary>
        /// Runs synchronously despite its async signature, and ignores any command type other than
        /// FullStatus.
        /// </summary>
        public async Task ExecuteCommandAsync(int id, IntrusionPanelCommandType commandType, CancellationToken cancellationToken)
        {
            switch (commandType)
            {
                case IntrusionPanelCommandType.FullStatus:
                    ContextMenus.ShowFullStatus(id, cancellationToken);
                    break;
            }
        }
    }
}
