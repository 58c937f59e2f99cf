/*
 * Base class for hardware context menus. Its constructor calls the abstract BuildContextMenu, so
 * each subclass must create and fill ContextMenu there. EnableAll and Reset then switch every menu
 * item on or off.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public abstract class ContextMenuBase
    {
        public ContextMenuBase()
        {
            // This virtual call runs the subclass override before the subclass constructor body,
            // so BuildContextMenu cannot rely on state set in that body.
            this.BuildContextMenu();
        }

        protected abstract void BuildContextMenu();

        public virtual void Reset()
        {
            this.DisableAll();
        }

        public ICollection<ContextMenuItemModelBase> ContextMenu { get; set; }

        public void EnableAll()
        {
            // Only ContextMenuItemModel entries change; other ContextMenuItemModelBase entries are
            // skipped.
            this.ContextMenu.ForEach(
                item =>
                {
                    if (item is ContextMenuItemModel contextMenuItem)
                    {
                        contextMenuItem.Enabled = true;
                    }
                });
        }

        private void DisableAll()
        {
            this.ContextMenu.ForEach(
                item =>
                {
                    if (item is ContextMenuItemModel contextMenuItem)
                    {
                        contextMenuItem.Enabled = false;
                        // Disabling also hides the action button, and EnableAll does not show it
                        // again.
                        contextMenuItem.ActionButtonVisible = false;
                    }
                });
        }
    }
}
