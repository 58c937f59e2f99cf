/*
 * Header cell that stores a sort mode and a sort direction, and shows the direction as a chevron
 * appended to its label text. Changing the direction rewrites the label, so the arrow stays in
 * step with the value. The sort mode decides whether clicks on the cell trigger sorting in
 * CTableCell.
 */
using System;

using Nevron.Nov.UI;
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTableHeaderCell : CTableCell
	{
		#region Static

		public static readonly NSchema CTableHeaderCellSchema;
		static CTableHeaderCell()
		{
			CTableHeaderCellSchema = NSchema.Create(typeof(CTableHeaderCell), CTableCell.CTableCellSchema);
		}

		#endregion

		#region Properties

		/// <summary>
		/// A mode of None makes the cell ignore clicks for sorting; every constructor sets it, to
		/// None when no mode is given.
		/// </summary>
		public ColumnSortMode SortMode { get; set; }
		ColumnSortDirection sortDirection = ColumnSortDirection.None;
		public ColumnSortDirection SortDirection
		{
			get { return this.sortDirection; }
			private set
			{
				this.sortDirection = value;

				// The label is only changed when the content is an NLabel; other content keeps its
				// display and only the field changes.
				if (this.Content is NLabel)
				{
					NLabel label = (NLabel)this.Content;
					string text = label.Text;
					FontSymbol UpArrow = FontSymbol.ChevronUp;
					FontSymbol DownArrow = FontSymbol.ChevronDown;
					// Both chevrons are stripped before one is added, so repeated changes never
					// stack arrows. For example "Name" set to Ascending becomes "Name " plus the
					// up chevron; set to Descending it is stripped and trimmed to "Name", then
					// becomes "Name " plus the down chevron. None leaves "Name " with a trailing
					// space.
					text = text.Replace((string)UpArrow, string.Empty);
					text = text.Replace((string)DownArrow, string.Empty);
					text = text.Trim() + " ";
					switch (value)
					{
						case ColumnSortDirection.Ascending:
							text += (string)UpArrow;
							break;
						case ColumnSortDirection.Descending:
							text += (string)DownArrow;
							break;
					}
					label.Text = text;
				}
			}
		}
		#endregion

		#region Constructors

		public CTableHeaderCell()
		{
			SortMode = ColumnSortMode.None;
		}
		public CTableHeaderCell(object content) : base(content)
		{
			SortMode = ColumnSortMode.None;
		}
		public CTableHeaderCell(object content, ColumnSortMode columnSortMode) : base(content)
		{
			SortMode = columnSortMode;
		}
		public CTableHeaderCell(object content, ColumnSortMode columnSortMode, string userClass) : base(content)
		{
			this.SortMode = columnSortMode;
			this.UserClass = userClass;
		}
		public CTableHeaderCell(object content, ColumnSortMode columnSortMode, double minWidth) : base(content)
		{
			this.SortMode = columnSortMode;
			this.MinWidth = minWidth;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called from CTableHeader.ResetSort for every header cell before a new direction is set.
		/// </summary>
		public void ResetSort()
		{
			this.SortDirection = ColumnSortDirection.None;
		}

		#endregion
	}
}
