/*
 * Declares sort direction and sort mode enums, each starting with None.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    public enum ColumnSortDirection { None, Ascending, Descending };
    public enum ColumnSortMode { None, Tag, Content };
}
