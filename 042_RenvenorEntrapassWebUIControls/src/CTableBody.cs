using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    /// <summary>
    /// Body section; a null SelectionMode is what the table sets by default.
    /// </summary>
    public class CTableBody : CTableSection
    {
        public static readonly NSchema CTableBodySchema = NSchema.Create(typeof(CTableBody), CTableSectionSchema);

        public ENSelectionMode? SelectionMode { get; set; }

        /// <summary>
        /// Orders the rows by their cells in the column (the cell's tag, else its label text) and
        /// returns the direction used: descending when asked, else ascending.
        /// </summary>
        public ColumnSortDirection Sort(int columnIndex, bool descending)
        {
            var sorted = Rows.OrderBy(row => SortKey(row, columnIndex), Comparer<object>.Default).ToList();
            if (descending)
            {
                sorted.Reverse();
            }
            Clear();
            for (int i = 0; i < sorted.Count; i++)
            {
                Insert(i, sorted[i]);
            }
            return descending ? ColumnSortDirection.Descending : ColumnSortDirection.Ascending;
        }

        static object SortKey(CTableRow row, int columnIndex)
        {
            if (columnIndex >= row.Cells.Count)
            {
                return null;
            }
            var cell = row.Cells[columnIndex];
            return cell.Tag ?? (cell.Content as NLabel)?.Text;
        }
    }
}
