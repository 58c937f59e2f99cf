/*
 * Supplies a context menu made of a single disabled, icon-less and untagged entry showing the
 * localized no-options message; it is built once in BuildContextMenu and has no Update step.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    #region Using Directives

    using System.Collections.Generic;
    using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Resources;

    #endregion

    public class NoOptionContextMenu : ContextMenuBase
    {
        public ContextMenuItemModel NoItemsContextMenuItem { get; private set; }

        protected override void BuildContextMenu()
        {
            this.ContextMenu = new List<ContextMenuItemModelBase>();

            this.NoItemsContextMenuItem = new ContextMenuItemModel(SR.ThereAreNoOptionsToDisplay)
            {
                Icon = null,
                Enabled = false
            };

            this.ContextMenu.Add(this.NoItemsContextMenuItem);
        }
    }
}
