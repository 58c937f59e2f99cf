/*
 * Header section of a table that adds header-cell rows and keeps at most one column showing a sort
 * direction. SetSortDirection first clears the direction on every header cell, then sets the
 * chosen cell's direction.
 */
using Nevron.Nov.UI;
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTableHeader : CTableSection
	{
		#region Static

		public static readonly NSchema CTableHeaderSchema;
		static CTableHeader()
		{
			CTableHeaderSchema = NSchema.Create(typeof(CTableHeader), CTableSection.CTableSectionSchema);
		}

		#endregion

		#region Properties

		#endregion

		#region Constructors

		public CTableHeader()
		{

		}
		#endregion

		#region Overrides

		public void Add(params CTableHeaderCell[] columns)
		{
			// The array is passed as CTableCell[] so the base Add builds a single CTableRow from
			// these header cells.
			CTableCell[] result = columns;

			base.Add(result);
		}
		public void ResetSort()
		{
			// Set all the column direction as none
			Rows.ForEach(r => r.Cells.ForEach(c =>
			{
				// Cells that are not header cells are skipped.
				CTableHeaderCell headerCell = c as CTableHeaderCell;

				if (headerCell != null)
					headerCell.ResetSort();
			}));
		}
		public void SetSortDirection(CTableHeaderCell headerCell, ColumnSortDirection sortDirection)
		{
			// Set all the column direction as none
			this.ResetSort();

			// Reflection is used because SortDirection has a private setter; setting it also
			// updates the arrow in the cell's label.
			typeof(CTableHeaderCell).GetProperty("SortDirection").SetValue(headerCell, sortDirection);
		}

		#endregion
	}
}
