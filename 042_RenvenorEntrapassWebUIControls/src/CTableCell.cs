/*
 * Implements a table cell that reacts to mouse clicks according to which table section holds it. A
 * click in a body cell is forwarded to the owning row, and in single selection mode that row and
 * this cell become the only selected row and cell. A click on a sortable header cell sorts the
 * table body by this cell's column position and passes the resulting direction back to the header.
 * Three private helpers walk up the parent chain to find the enclosing section, row and table.
 * After arranging, the cell invalidates its section so the section's layout is recomputed.
 */
using System;

using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Editors;
using Nevron.Nov.DataFormats;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTableCell : NContentHolder
	{
		#region Static

		/// <summary>
		/// The three slots are DOM properties read and written through GetValue and SetValue; spans
		/// default to 0 and CustomBackground to false.
		/// </summary>
		public static readonly NSchema CTableCellSchema;
		public static readonly NProperty ColumnSpanProperty;
		public static readonly NProperty RowSpanProperty;
		public static readonly NProperty CustomBackgroundProperty;

		static CTableCell()
		{
			CTableCellSchema = NSchema.Create(typeof(CTableCell), NContentHolder.NContentHolderSchema);
			ColumnSpanProperty = CTableCellSchema.AddSlot("ColumnSpan", NDomType.Int32, 0);
			RowSpanProperty = CTableCellSchema.AddSlot("RowSpan", NDomType.Int32, 0);
			CustomBackgroundProperty = CTableCellSchema.AddSlot("CustomBackground", NDomType.Boolean, false);
		}

		#endregion

		#region Constructors

		public CTableCell()
		{
			this.MouseDown += CTableCell_MouseDown;
		}
		public CTableCell(object content) : base(content)
		{
			this.MouseDown += CTableCell_MouseDown;
		}

		#endregion

		#region Properties

		public int ColumnSpan
		{
			get { return (int)GetValue(ColumnSpanProperty); }
			set { SetValue(ColumnSpanProperty, value); }
		}
		public int RowSpan
		{
			get { return (int)GetValue(RowSpanProperty); }
			set { SetValue(RowSpanProperty, value); }
		}
		public bool CustomBackground
		{
			get { return (bool)GetValue(CustomBackgroundProperty); }
			set { SetValue(CustomBackgroundProperty, value); }
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Arranges the content of the control.
		/// </summary>
		/// <param name="ca">Content area of the control.</param>
		protected override void ArrangeContent(NRectangle ca)
		{
			// The section's size comes from formulas over its rows, so invalidating its arrange
			// and measure after this cell is laid out makes the section re-evaluate them.
			base.ArrangeContent(ca);

			NBoxElement tableSection = (NBoxElement)GetTableSection(this);
			tableSection.InvalidateArrange(false);
			tableSection.InvalidateMeasure(false);
		}

		#endregion

		#region Methods

		/// <summary>
		/// For a body click, the row's InvokeMouseDown raises its TableRowMouseDown event, which
		/// CTableSection subscribes to in InitializeTableRow to record SelectedRow and re-raise the
		/// event. Cells in other section types, such as a footer, do nothing here.
		/// </summary>
		private void CTableCell_MouseDown(NMouseButtonEventArgs arg)
		{
			var section = GetTableSection(this);

			if (section is CTableBody body)
			{
				GetTableRow(this).InvokeMouseDown(arg);

				if (body.SelectionMode == ENSelectionMode.Single)
				{
					SetSingleSelectedRow(section);
				}
			}
			else if (section is CTableHeader header)
			{
				if (this is CTableHeaderCell && (this as CTableHeaderCell).SortMode != ColumnSortMode.None)
				{
					// The column index is this cell's position among its parent's children. Sort
					// receives whether the column is currently ascending, and the direction it
					// returns is shown on this cell by SetSortDirection, which clears the other
					// header cells first.
					int? index = this.ParentNode?.IndexOfChild(this);
					var table = this.GetTable(this);
					if (index != null)
					{
						var newDirection = table.Body.Sort(index.Value, (this as CTableHeaderCell).SortDirection == ColumnSortDirection.Ascending);

						header.SetSortDirection(this as CTableHeaderCell, newDirection);
					}
				}
			}
		}
		/// <summary>
		/// Searches from the parent upward, not from the node itself, and returns the nearest
		/// CTableSection ancestor, or null once the root is passed without a match.
		/// </summary>
		private CTableSection GetTableSection(NNode node)
		{
			if (node.ParentNode == null)
				return null;
			else
			{
				if (node.ParentNode is CTableSection)
					return (CTableSection)node.ParentNode;
				else
					return GetTableSection(node.ParentNode);
			}			
		}
		private CTableRow GetTableRow(NNode node)
		{
			if (node.ParentNode == null)
				return null;
			else
			{
				if (node.ParentNode is CTableRow)
					return (CTableRow)node.ParentNode;
				else
					return GetTableRow(node.ParentNode);
			}
		}
		private CTableBase GetTable(NNode node)
		{
			if (node.ParentNode == null)
				return null;
			else
			{
				if (node.ParentNode is CTableBase)
					return (CTableBase)node.ParentNode;
				else
					return GetTable(node.ParentNode);
			}
		}

		/// <summary>
		/// Walks every row and cell of the section, so any previously selected row or cell is
		/// cleared and only this cell and its own row end up selected.
		/// </summary>
		private void SetSingleSelectedRow(CTableSection tableSection)
		{
			for (int i = 0; i < tableSection.Rows.Count; i++)
			{
				CTableRow row = tableSection.Rows[i];

				row.Selected = row == GetTableRow(this);

				for (int j = 0; j < row.Cells.Count; j++)
				{
					CTableCell cell = row.Cells[j];

					cell.SetIsSelected(cell == this);
				}
			}
		}

		#endregion
	}
}
