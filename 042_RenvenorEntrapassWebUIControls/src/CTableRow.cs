/*
 * Implements a table row as a composite widget whose children are CTableCell instances, kept also
 * in the Cells list. Plain objects passed to the constructors are wrapped in new cells, while
 * existing cells are added as they are. The row's width and height follow its last cell through
 * formulas. InvokeMouseDown raises TableRowMouseDown, which the owning section uses to track its
 * selected row, and setting Selected raises SelectionChanged.
 */
using System;
using System.Collections.Generic;

using Nevron.Nov.UI;
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTableRow : NCompositeWidget<CTableCell>
	{
		#region Static

		public static readonly NSchema CTableRowSchema;
		public static readonly NProperty AlternateRowProperty;
		static CTableRow()
		{
			CTableRowSchema = NSchema.Create(typeof(CTableRow), NCompositeWidgetSchema);
			AlternateRowProperty = CTableRowSchema.AddSlot("AlternateRow", NDomType.Boolean, false);
		}

		#endregion

		#region Properties

		public IList<CTableCell> Cells { get; set; }

		public bool AlternateRow
		{
			get { return (bool)GetValue(AlternateRowProperty); }
			set { SetValue(AlternateRowProperty, value); }
		}

		public bool Selected
		{
			get { return this.GetIsSelected(); }
			set
			{
				this.SetIsSelected(value);
				// The event fires on every assignment, including when the value does not change.
				this.SelectionChanged?.Invoke(this, value);
			}
		}

		#endregion

		#region Constructors

		public CTableRow()
		{
			Cells = new List<CTableCell>();
			// The width spans up to the right edge of the last cell and the height equals the last
			// cell's height.
			SetFx("Width", "$LastChild.X + $LastChild.Width");
			SetFx("Height", "$LastChild.Height");
		}
		public CTableRow(params CTableCell[] cells) : this()
		{
            if (cells != null)
            {
                cells.ForEach(Add);
			}
		}
		public CTableRow(params object[] cells) : this()
		{
            if (cells != null)
            {
                cells.ForEach(Add);
			}
		}

		/// <summary>
		/// Each cell goes both into Cells and into the widget children, keeping the two in the same
		/// order.
		/// </summary>
		void Add(object content)
		{
			CTableCell cell;
			if (content is CTableCell)
			{
				cell = content as CTableCell;
				Cells.Add(cell);
				base.Add(cell);
			}
			else
			{
				cell = new CTableCell(content);
				Cells.Add(cell);
				base.Add(cell);
			}
		}

		#endregion

		#region Events

		public event EventHandler<NMouseButtonEventArgs> TableRowMouseDown;
		public void InvokeMouseDown(NMouseButtonEventArgs arg)
		{
			this.TableRowMouseDown?.Invoke(this, arg);
		}

		public event EventHandler<bool> SelectionChanged;

		#endregion
	}
}
