/*
 * Event data that pairs a selected hierarchy item with the NWidget shown for it, both fixed at
 * construction.
 */
using Nevron.Nov.UI;
using System;

namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
    public class HierarchyControlArgs : EventArgs
    {
        /// <summary>
        /// Neither argument is checked for null, so either property may be null for handlers.
        /// </summary>
        public HierarchyControlArgs(NWidget selectItemUI, IHierarchyItem selectedItem)
        {
            this.SelectedItemUI = selectItemUI;
            this.SelectedItem = selectedItem;
        }

        public NWidget SelectedItemUI { get; }
        public IHierarchyItem SelectedItem { get; }
    }
}
