/*
 * Context-menu item model that carries its text plus the grid NColumn and the TableListColumn
 * definition it refers to; the caller sets both after construction.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Grid;
    using Nevron.Nov.UI;

    public class TableListColumnMenuItemModel 
        : UI.Controls.ContextMenu.ContextMenuItemModel
        
    {
        #region Constructors

        public TableListColumnMenuItemModel(string text) : base(text)
        {
        }

        #endregion


        #region Properties
        
        public NColumn Column { get; set; }
        
        public TableListColumn TableListColumn { get; set; }

        #endregion
        
    }
}
