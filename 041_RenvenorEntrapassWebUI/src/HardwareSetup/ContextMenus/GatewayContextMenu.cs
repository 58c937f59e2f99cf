/*
 * Builds a two-item context menu for a gateway and runs the command behind each item.
 * BuildContextMenu creates the Reload and FullStatus items disabled, and Update enables them.
 * ExecuteCommandAsync takes a gateway id and the GatewayCommandType from an item's Tag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public class GatewayContextMenu : ContextMenuBase
    {
        public ContextMenuItemModel Reload { get; private set; }
        public ContextMenuItemModel FullStatus { get; private set; }

        protected override void BuildContextMenu()
        {
            // A new list replaces any earlier one, so each build leaves exactly these two items.
            ContextMenu = new List<ContextMenuItemModelBase>();

            // The Tag holds the GatewayCommandType that ExecuteCommandAsync switches on.
            Reload = new ContextMenuItemModel(SR.Reload)
            {
                Icon = new CImageBoxVariable(CResources.Image_Devices_Status_reload_thicker_normal_small_png)
                {
                    InverseImage = CResources.Image_Devices_Status_reload_thicker_inverse_small_png
                },
                Tag = GatewayCommandType.Reload,
                Enabled = false
            };

            FullStatus = new ContextMenuItemModel(SR.FullStatus)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.FullStatus),
                Tag = GatewayCommandType.FullStatus,
                Enabled = false
            };

            ContextMenu.Add(Reload);
            ContextMenu.Add(FullStatus);
        }

        /// <summary>
        /// Calls EnableAll without checking any gateway state.
        /// </summary>
        public void Update()
        {
            EnableAll();
        }

        public async Task ExecuteCommandAsync(Int32 id, GatewayCommandType commandType, CancellationToken cancellationToken)
        {
            // Any other command type falls through the switch and does nothing.
            switch (commandType)
            {
                case GatewayCommandType.Reload:
                    {
                        await ApplicationContext.Current.GatewayService.ReloadAsync(id, cancellationToken);
                        break;
                    }

                case GatewayCommandType.FullStatus:
                    {
                        // Unlike the reload, this call is not awaited.
                        ContextMenus.ShowFullStatus(id, cancellationToken);
                        break;
                    }
            }
        }
    }
}
