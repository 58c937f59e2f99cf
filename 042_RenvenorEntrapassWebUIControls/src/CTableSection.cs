using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	/// <summary>
	/// Base for header, body and footer; keeps a private row list parallel to the widget children.
	/// </summary>
	public abstract class CTableSection : NCompositeWidget<CTableRow>
	{
		#region Static

		public static readonly NSchema CTableSectionSchema;
		static CTableSection()
		{
			CTableSectionSchema = NSchema.Create(typeof(CTableSection), NCompositeWidgetSchema);
		}

		#endregion

		#region Fields/Properties

		readonly List<CTableRow> rows;

		#endregion

		#region Constructors

		public CTableSection()
		{
			rows = new List<CTableRow>();
			// Callers get a read-only view, so rows must be changed through the section's methods
			// to keep both lists in step.
			this.Rows = rows.AsReadOnly();
			// Width is taken from the first child row and height ends at the last row.
			SetFx("PreferredWidth", "$Cur.0.Width");
			SetFx("PreferredHeight", "$LastChild.Y + $LastChild.Height");
		}

		#endregion

		#region Properties

		public CTableRow SelectedRow { get; set; }

		public ReadOnlyCollection<CTableRow> Rows { get; }
		public int Count { get { return this.rows.Count; } }

		#endregion

		#region Events

		public event EventHandler<NMouseButtonEventArgs> TableRowMouseDown;

		#endregion
		#region Overrides

		/// <summary>
		/// Arranges the content of the control.
		/// </summary>
		/// <param name="contentArea">Content area of the control.</param>
		protected override void ArrangeContent(NRectangle contentArea)
		{
			base.ArrangeContent(contentArea);

			// A row change can change the whole table's size, so the enclosing table is
			// invalidated too.
			CTableBase table = this.GetFirstAncestor(CTableBase.CTableBaseSchema) as CTableBase;
			if (table != null)
			{
				table.InvalidateArrange(false);
				table.InvalidateMeasure(false);
			}
		}

		/// <summary>
		/// Inserts an item at the specified index.
		/// </summary>
		/// <param name="index">Index where the item will be inserted.</param>
		/// <param name="item">Item to insert.</param>
		public new void Insert(int index, NWidget item)
		{
			if (!(item is CTableRow))
				throw new ArgumentException("NWidget is not a CTableRow");
			this.Insert(index, item as CTableRow);
		}
		/// <summary>
		/// Inserts an item at the specified index.
		/// </summary>
		/// <param name="index">Index where the item will be inserted.</param>
		/// <param name="item">Item to insert.</param>
		public void Insert(int index, CTableRow item)
		{
			// The list and children are changed with the same index so the row index matches the
			// child index.
			rows.Insert(index, item);
			base.Insert(index, item);

			this.UpdateAlternateRows();
		}

		/// <summary>
		/// Adds a row as a column collection to the table.
		/// </summary>
		/// <param name="columns">Column collection used to add a new row.</param>
		public void Add(params CTableCell[] columns)
		{
			CTableRow tableRow = new CTableRow(columns);
			InitializeTableRow(tableRow);
		}
		/// <summary>
		/// Adds a row as a column collection to the table.
		/// </summary>
		/// <param name="columns">Column collection used to add a new row.</param>
		public void Add(params object[] columns) {
			CTableRow tableRow = new CTableRow(columns);
			InitializeTableRow(tableRow);
		}
		/// <summary>
		/// Adds a row as a column collection to the table.
		/// </summary>
		/// <param name="tag">A tag for the new row.</param>
		/// <param name="columns">Column collection used to add a new row.</param>
		public void Add(object tag, CTableCell[] columns)
		{
			CTableRow tableRow = new CTableRow(columns) { Tag = tag };
			InitializeTableRow(tableRow);
		}
		/// <summary>
		/// Adds a row as a column collection to the table.
		/// </summary>
		/// <param name="tag">A tag for the new row.</param>
		/// <param name="columns">Column collection used to add a new row.</param>
		public void Add(object tag, object[] columns)
		{
			CTableRow tableRow = new CTableRow(columns) { Tag = tag };
			InitializeTableRow(tableRow);
		}
		/// <summary>
		/// Adds a row to the table.
		/// </summary>
		/// <param name="tag">A tag for the new row.</param>
		/// <param name="tableRow">Row to add.</param>
		public void Add(object tag, CTableRow tableRow) { 
			tableRow.Tag = tag;
			InitializeTableRow(tableRow);
		}

		/// <summary>
		/// Removes a node from the children collection.
		/// </summary>
		/// <param name="row">Item to remove.</param>
		public void Remove(CTableRow row)
		{
			rows.Remove(row);
			base.Remove(row);

			this.UpdateAlternateRows();
		}
		/// <summary>
		/// Removes a node from the children collection at the specified index.
		/// </summary>
		public new void RemoveAt(int index)
		{
			rows.RemoveAt(index);
			base.RemoveAt(index);

			this.UpdateAlternateRows();
		}
		/// <summary>
		/// Removes all child nodes from this node.
		/// </summary>
		public new void Clear()
		{
			// Alternate flags are not recomputed here because no rows remain.
			rows.Clear();
			base.Clear();
		}

		#endregion

		#region Methods

		void InitializeTableRow(CTableRow row)
		{
			// Each added row reports mouse down to the section, which records it as selected
			// before raising its own event; Insert does not attach this handler.
			row.TableRowMouseDown += (o, e) =>
			{
				this.SelectedRow = row;
				this.TableRowMouseDown?.Invoke(o, e);
			};
			rows.Add(row);
			base.Add(row);

			this.UpdateAlternateRows();
		}
		/// <summary>
		/// Odd indexes are alternate: rows 0, 1, 2 get false, true, false.
		/// </summary>
		void UpdateAlternateRows(int index = 0)
		{
			for (int i = index; i < rows.Count; ++i)
			{
				(this.rows.ElementAt(i)).AlternateRow = ((i % 2) == 1);
			}
		}
		#endregion
	}
}
