/*
 * Builds the context menu for an intrusion zone from a list of panel operations plus a fixed
 * full-status entry, then runs the entry the caller picked. The menu stays empty until Update is
 * called, and each Update rebuilds it from scratch. Each entry's Tag matches one branch of
 * ExecuteCommandAsync: an OperationInfoModel for a panel operation, or an IntrusionZoneCommandType
 * for full status.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
    using Renvenor.Entrapass.Web.Configuration;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
    using Renvenor.Entrapass.Web.UI.Resources;

    #endregion

    public class IntrusionZoneContextMenu: ContextMenuBase
    {
        public ContextMenuItemModel FullStatus { get; private set; }

        protected override void BuildContextMenu()
        {
            this.ContextMenu = new List<ContextMenuItemModelBase>();
        }

        public void Update(IEnumerable<OperationInfoModel> operationInfoModels, bool showApiCommandsOnly)
        {
            // The list is replaced rather than cleared, so entries from an earlier Update never
            // carry over; a null operation list leaves only the full-status entry.
            this.ContextMenu = new List<ContextMenuItemModelBase>();

            if (operationInfoModels != null)
            {
                foreach (OperationInfoModel operationInfoModel in operationInfoModels)
                {
                    var menuItem = new ContextMenuItemModel(operationInfoModel.ActionDescription) { Tag = operationInfoModel, Enabled = false };
                    this.ContextMenu.Add(menuItem);
                }
            }
            
            this.FullStatus = new ContextMenuItemModel(SR.FullStatus)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.FullStatus),
                Tag = IntrusionZoneCommandType.FullStatus,
                Enabled = false
            };

            this.ContextMenu.Add(this.FullStatus);
            // EnableAll runs only once every entry is in the list, and the showApiCommandsOnly
            // check comes after it so that its disabling is the last write to FullStatus.
            this.EnableAll();

            if (showApiCommandsOnly)
            {
                this.FullStatus.Enabled = false;
            }
        }

        /// <summary>
        /// Returns true only after the panel service call for an operation completes; full status,
        /// any other command type, or no command and no operation all return false. When both are
        /// given, a command type wins over operationInfoModel.
        /// </summary>
        public async Task<bool> ExecuteCommandAsync(int id, IntrusionZoneCommandType? commandType, CancellationToken cancellationToken
            , OperationInfoModel operationInfoModel = null)
        {
            if (commandType.HasValue)
            {
                if (commandType == IntrusionZoneCommandType.FullStatus)
                {
                    ContextMenus.ShowFullStatus(id, cancellationToken);
                }
            }
            else if (operationInfoModel != null)
            {
                await ApplicationContext.Current.PanelService.GetActionComponentAsync(
                    id, operationInfoModel.ActionValue.ToInt32(), cancellationToken);

                return true;
            }

            return false;
        }
    }
}
