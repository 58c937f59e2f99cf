/*
 * Builds the intrusion partition menu from the operations the panel reports. BuildContextMenu
 * leaves the list empty, and each Update call replaces it with one entry per operation followed by
 * Full status. ExecuteCommandAsync sends entries tagged with an OperationInfoModel to the panel
 * service and handles entries tagged with a command type locally.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public class IntrusionPartitionContextMenu : ContextMenuBase
    {
        public ContextMenuItemModel FullStatus { get; private set; }
        public ContextMenuItemModel EditInNewTab { get; private set; }

        protected override void BuildContextMenu()
        {
            ContextMenu = new List<ContextMenuItemModelBase>();
        }

        /// <summary>
        /// A null operation list gives a menu holding only Full status. When showApiCommandsOnly is
        /// set, the operation entries stay enabled but the built-in ones are switched off after
        /// EnableAll.
        /// </summary>
        public void Update(IEnumerable<OperationInfoModel> operationInfoModels, bool showApiCommandsOnly)
        {
            ContextMenu = new List<ContextMenuItemModelBase>();

            if (operationInfoModels != null)
            {
                foreach (var item in operationInfoModels)
                {
                    // The operation itself is stored as the Tag, so the caller can pass it back as
                    // operationInfoModel.
                    var menu = new ContextMenuItemModel(item.ActionDescription) { Tag = item, Enabled = false };
                    ContextMenu.Add(menu);
                }
            }

            FullStatus = new ContextMenuItemModel(SR.FullStatus) { Icon = CImageBoxVariable.CreateImageBox(ImageType.FullStatus), Tag = IntrusionPartitionCommandType.FullStatus, Enabled = false };
            EditInNewTab = new ContextMenuItemModel(SR.EditInNewTab) { Icon = CImageBoxVariable.CreateImageBox(ImageType.Edit), Tag = IntrusionPartitionCommandType.EditInNewTab, Enabled = false };
            ContextMenu.Add(FullStatus);

            EnableAll();

            if (showApiCommandsOnly)
            {
                FullStatus.Enabled = false;
                EditInNewTab.Enabled = false;
            }
        }

        /// <summary>
        /// commandType takes precedence when both are given. The result is true only when an
        /// operation was sent: a null commandType with an operation whose ActionValue converts to 3
        /// calls GetActionComponentAsync(id, 3) and returns true; every other path returns false.
        /// </summary>
        public async Task<bool> ExecuteCommandAsync(int id, IntrusionPartitionCommandType? commandType, CancellationToken cancellationToken, OperationInfoModel operationInfoModel = null)
        {
            if (commandType != null)
            {
                switch (commandType)
                {
                    case IntrusionPartitionCommandType.EditInNewTab:
                        break;
                    case IntrusionPartitionCommandType.FullStatus:
                        ContextMenus.ShowFullStatus(id, cancellationToken);
                        break;
                }
            }
            else if (operationInfoModel != null)
            {
                await ApplicationContext.Current.PanelService.GetActionComponentAsync(id, operationInfoModel.ActionValue.ToInt32(), cancellationToken);
                return true;
            }

            return false;
        }
    }
}
