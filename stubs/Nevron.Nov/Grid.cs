// Stand-in for the Nevron Open Vision library (Nevron.Nov.Grid): the table grid view, its grid, columns,
// rows, cells and column formats. Plain: Update() builds one row per data source row and one cell per
// column (the column's format makes the cell's content); selection and sorting rules are kept; nothing
// is drawn.
using System;
using System.Collections.Generic;
using Nevron.Nov.Data;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Nevron.Nov.Grid
{
    /// <summary>Makes the content of the data cells of a column.</summary>
    public class NColumnFormat : NElement
    {
        public static readonly NSchema NColumnFormatSchema = NSchema.Create(typeof(NColumnFormat), NElementSchema);

        /// <summary>Sets the cell's content to the view of the value (the null view for null).</summary>
        public virtual NWidget FormatDataCell(NDataCell dataCell, object rowValue)
        {
            var view = rowValue == null || rowValue is DBNull ? CreateNullDataCellView(dataCell) : CreateValueDataCellView(dataCell, rowValue);
            if (view != null) view.HorizontalPlacement = GetAutomaticHorizontalAlignment(dataCell, rowValue);
            dataCell.Content = view;
            return view;
        }

        public virtual void FormatDefaultDataCell(NDataCell dataCell) => dataCell.Content = null;

        protected virtual NWidget CreateValueDataCellView(NDataCell dataCell, object value) => new NLabel(Convert.ToString(value));

        protected virtual NWidget CreateNullDataCellView(NDataCell dataCell) => new NLabel();

        protected virtual ENHorizontalPlacement GetAutomaticHorizontalAlignment(NDataCell dataCell, object rowValue) => ENHorizontalPlacement.Left;
    }

    public class NStringColumnFormat : NColumnFormat
    {
        public static readonly NSchema NStringColumnFormatSchema = NSchema.Create(typeof(NStringColumnFormat), NColumnFormatSchema);

        /// <summary>
        /// This alignment is stored but never read in this stub. String cells always get the base
        /// class's Left placement, while in the Nevron grid a set alignment replaces the automatic
        /// one.
        /// </summary>
        public ENDataCellViewHorizontalAlignment HorizontalAlignment { get; set; }
    }

    public class NVariantColumnFormat : NColumnFormat
    {
        public static readonly NSchema NVariantColumnFormatSchema = NSchema.Create(typeof(NVariantColumnFormat), NColumnFormatSchema);
    }

    public class NBooleanColumnFormat : NColumnFormat
    {
        public static readonly NSchema NBooleanColumnFormatSchema = NSchema.Create(typeof(NBooleanColumnFormat), NColumnFormatSchema);

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value) => new NCheckBox(null, Convert.ToBoolean(value));
    }

    /// <summary>
    /// InsertSpacesBeforeUppersAndDigits is kept but never read in this stub. Enum cells go through
    /// the base Convert.ToString label, so a value named DoorOpen shows as DoorOpen. The Nevron
    /// format shows it as Door Open while the flag is set.
    /// </summary>
    public class NEnumColumnFormat : NColumnFormat
    {
        public static readonly NSchema NEnumColumnFormatSchema = NSchema.Create(typeof(NEnumColumnFormat), NColumnFormatSchema);

        /// <summary>Show "DoorOpen" as "Door Open".</summary>
        public bool InsertSpacesBeforeUppersAndDigits { get; set; } = true;
    }

    public class NNumericColumnFormat : NColumnFormat
    {
        public static readonly NSchema NNumericColumnFormatSchema = NSchema.Create(typeof(NNumericColumnFormat), NColumnFormatSchema);

        /// <summary>
        /// HorizontalAlignment is stored but never read in this stub. Numeric cells are always
        /// placed Right by GetAutomaticHorizontalAlignment, whereas in the Nevron grid an alignment
        /// set here overrides the automatic one.
        /// </summary>
        public ENDataCellViewHorizontalAlignment HorizontalAlignment { get; set; }
        public NNumericValueFormatter ValueFormatter { get; set; } = new NNumericValueFormatter();

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value) => new NLabel(ValueFormatter.FormatValue(value));

        protected override ENHorizontalPlacement GetAutomaticHorizontalAlignment(NDataCell dataCell, object rowValue) => ENHorizontalPlacement.Right;
    }

    public class NDateTimeColumnFormat : NColumnFormat
    {
        public static readonly NSchema NDateTimeColumnFormatSchema = NSchema.Create(typeof(NDateTimeColumnFormat), NColumnFormatSchema);

        public NDateTimeValueFormatter ValueFormatter { get; set; } = new NDateTimeValueFormatter(ENDateTimeValueFormat.Short);

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value) => new NLabel(ValueFormatter.FormatValue(value));
    }

    public class NImageColumnFormat : NColumnFormat
    {
        public static readonly NSchema NImageColumnFormatSchema = NSchema.Create(typeof(NImageColumnFormat), NColumnFormatSchema);

        /// <summary>
        /// None of these four size settings is read in this stub, so the cell holds
        /// NWidget.FromObject of the value at whatever size that gives. The Nevron format sizes the
        /// image to the fixed width or height when the matching Use flag is on.
        /// </summary>
        public bool UseFixedImageWidth { get; set; }
        public bool UseFixedImageHeight { get; set; }
        public double FixedImageWidth { get; set; }
        public double FixedImageHeight { get; set; }

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value) => NWidget.FromObject(value);
    }

    /// <summary>Turns date values into text (short: the culture's short date).</summary>
    public class NDateTimeValueFormatter
    {
        public NDateTimeValueFormatter(ENDateTimeValueFormat format)
        {
            DateTimeFormat = format;
        }

        public ENDateTimeValueFormat DateTimeFormat { get; set; }

        /// <summary>
        /// DateTimeFormat is ignored in this stub, so every DateTime value comes out as the
        /// culture's short date whatever format was chosen, unlike the Nevron formatter, which
        /// follows the selected format.
        /// </summary>
        public string FormatValue(object value) => value is DateTime date ? date.ToShortDateString() : Convert.ToString(value);
    }

    /// <summary>Turns numbers into text with the current culture.</summary>
    public class NNumericValueFormatter
    {
        public string FormatValue(object value) => Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
    }

    public class NCell : NContentHolder
    {
        public static readonly NSchema NCellSchema = NSchema.Create(typeof(NCell), NContentHolderSchema);
    }

    public class NDataCell : NCell
    {

        public NColumn Column { get; internal set; }
    }

    public class NColumnHeader : NContentHolder
    {
        public static readonly NSchema NColumnHeaderSchema = NSchema.Create(typeof(NColumnHeader), NContentHolderSchema);

    }

    public class NRowHeader : NContentHolder
    {
        public static readonly NSchema NRowHeaderSchema = NSchema.Create(typeof(NRowHeader), NContentHolderSchema);
    }

    public class NRowHeaderCollection : NNode
    {
        public bool Visible { get; set; } = true;
    }

    public class NFrozenColumnsSplitter : NWidget
    {
        public static readonly NSchema NFrozenColumnsSplitterSchema = NSchema.Create(typeof(NFrozenColumnsSplitter), NWidgetSchema);
    }

    /// <summary>A column of the grid: its header and format are its children.</summary>
    public class NColumn : NElement
    {
        public static readonly NSchema NColumnSchema = NSchema.Create(typeof(NColumn), NElementSchema);
        public static readonly NProperty WidthPercentProperty = NColumnSchema.AddSlot("WidthPercent", typeof(double), 0.0);
        public static readonly NProperty FixedWidthProperty = NColumnSchema.AddSlot("FixedWidth", typeof(double), 0.0);
        public static readonly NProperty MinWidthProperty = NColumnSchema.AddSlot("MinWidth", typeof(double), 0.0);

        NColumnFormat format;

        public NColumn()
        {
            Header = new NColumnHeader();
            AppendChild(Header);
            Format = new NVariantColumnFormat();
        }

        public NColumnHeader Header { get; }

        public NColumnFormat Format
        {
            get => format;
            set { ReplaceChild(format, value); format = value; }
        }

        public string Title
        {
            get => (Header.Content as NLabel)?.Text;
            set => Header.Content = new NLabel(value);
        }

        public bool Visible { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowResize { get; set; } = true;
        public bool AllowReorder { get; set; } = true;
        public ENColumnFreezeMode FreezeMode { get; set; } = ENColumnFreezeMode.None;
        public bool IsFrozen => FreezeMode != ENColumnFreezeMode.None;
        public ENColumnWidthMode WidthMode { get; set; }
        public double WidthPercent { get => (double)GetValue(WidthPercentProperty); set => SetValue(WidthPercentProperty, value); }
        public double FixedWidth { get => (double)GetValue(FixedWidthProperty); set => SetValue(FixedWidthProperty, value); }
        public double MinWidth { get => (double)GetValue(MinWidthProperty); set => SetValue(MinWidthProperty, value); }

        /// <summary>The value of this column for a data source row.</summary>
        public virtual object GetRowValue(NDataSource dataSource, int row) => null;
    }

    /// <summary>A column showing one field of the data source; binding picks the format by the field type.</summary>
    public class NDataColumn : NColumn
    {

        public string FieldName { get; set; }

        public void Bind(NDataSource dataSource, string fieldName)
        {
            FieldName = fieldName;
            Title = fieldName;
            var index = dataSource.GetFieldIndex(fieldName);
            var type = index < 0 ? typeof(object) : dataSource.Table.GetFieldInfo(index).Type;
            Format = CreateFormat(type);
        }

        static NColumnFormat CreateFormat(Type type)
        {
            if (type == typeof(bool)) return new NBooleanColumnFormat();
            if (type == typeof(string)) return new NStringColumnFormat();
            if (type.IsEnum) return new NEnumColumnFormat();
            if (type == typeof(DateTime)) return new NDateTimeColumnFormat();
            if (type == typeof(NImage)) return new NImageColumnFormat();
            if (type.IsPrimitive || type == typeof(decimal)) return new NNumericColumnFormat();
            return new NVariantColumnFormat();
        }

        public override object GetRowValue(NDataSource dataSource, int row)
        {
            var index = dataSource.GetFieldIndex(FieldName);
            return index < 0 ? null : dataSource.GetValue(row, index);
        }
    }

    public class NColumnCollection : NNodeCollection<NColumn>
    {
        public bool Visible { get; set; } = true;

        public NList<NColumn> GetColumnsInDisplayOrder() => new NList<NColumn>(this);

        public NColumn GetColumnByFieldName(string fieldName)
        {
            foreach (var column in this)
            {
                if (column is NDataColumn dataColumn && dataColumn.FieldName == fieldName) return column;
            }
            return null;
        }
    }

    public class NRow : NWidget
    {
        public static readonly NSchema NRowSchema = NSchema.Create(typeof(NRow), NWidgetSchema);
        public static readonly NProperty IsCurrentProperty = NRowSchema.AddSlot("IsCurrent", typeof(bool), false);

        public NTableGrid Grid => GetFirstAncestor<NTableGrid>();

        public bool IsSelected => Grid?.Selection.IsSelected(this) == true;
    }

    /// <summary>A row for a data source row; its cells follow the columns.</summary>
    public class NDataRow : NRow
    {

        public NDataRow(int rowIndex)
        {
            RowIndex = rowIndex;
        }

        public int RowIndex { get; }
    }

    /// <summary>The rows of a grid (an element, so it takes mouse events).</summary>
    public class NRowCollection : NBoxElement, INIterable<NRow>, IEnumerable<NRow>
    {
        public bool AllowMouseCapture { get; set; }

        public int Count => GetChildrenCount();
        public NRow this[int index] => (NRow)GetChildAt(index);

        public void Add(NRow row) => InsertChild(Count, row);
        public int IndexOf(NRow row) => IndexOfChild(row);
        public void Remove(NRow row) => RemoveChild(row);
        public void RemoveAt(int index) => RemoveChildAt(index);
        public void Clear() => RemoveAllChildren();

        public INIterator<NRow> GetIterator() => new NIterator<NRow>(this);

        public IEnumerator<NRow> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class NGridSelection : NSelection<NRow>
    {
        public NGridSelection(NNode owner) : base(owner)
        {
            Selected += args => CurrentRow = args.Item;
        }

        public NRow CurrentRow { get; set; }
    }

    public class NSortingRule : NNode
    {
        public NSortingRule(NColumn column, ENSortingDirection direction)
        {
            Column = column;
            Direction = direction;
        }

        public NColumn Column { get; }
        public ENSortingDirection Direction { get; set; }
    }

    public class NSortingRuleCollection : NNodeCollection<NSortingRule>
    {
    }

    public class NGroupingPanel : NWidget
    {
        public NWidget Prompt { get; set; }
    }

    public class NTableGrid : NWidget
    {
        public static readonly NSchema NTableGridSchema = NSchema.Create(typeof(NTableGrid), NWidgetSchema);
        public static readonly NProperty HorizontalGridlinesStrokeProperty = NTableGridSchema.AddSlot("HorizontalGridlinesStroke", typeof(NStroke), null);
        public static readonly NProperty VerticalGridlinesStrokeProperty = NTableGridSchema.AddSlot("VerticalGridlinesStroke", typeof(NStroke), null);
        public static readonly NProperty AlternatingRowsProperty = NTableGridSchema.AddSlot("AlternatingRows", typeof(bool), false);
        public static readonly NProperty RowBackgroundFillProperty = NTableGridSchema.AddSlot("RowBackgroundFill", typeof(NFill), null);
        public static readonly NProperty AlternatingRowBackgroundFillProperty = NTableGridSchema.AddSlot("AlternatingRowBackgroundFill", typeof(NFill), null);

        NDataSource dataSource;

        public NTableGrid()
        {
            Columns = new NColumnCollection();
            Rows = new NRowCollection();
            SortingRules = new NSortingRuleCollection();
            AppendChild(Columns);
            AppendChild(Rows);
            AppendChild(SortingRules);
            Selection = new NGridSelection(this);
        }

        public NColumnCollection Columns { get; }
        public NRowCollection Rows { get; }
        public NSortingRuleCollection SortingRules { get; }
        public NGridSelection Selection { get; }
        public NRowHeaderCollection RowHeaders { get; } = new NRowHeaderCollection();
        public NGroupingPanel GroupingPanel { get; } = new NGroupingPanel();
        public ENScrollMode HScrollMode { get; set; } = ENScrollMode.WhenNeeded;
        public ENScrollMode VScrollMode { get; set; } = ENScrollMode.WhenNeeded;
        public bool AllowSortColumns { get; set; } = true;
        public bool AllowFilterColumns { get; set; } = true;
        public bool AllowReorderColumns { get; set; } = true;
        public bool AutoCreateColumns { get; set; } = true;

        public NDataSource DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                if (dataSource != null && AutoCreateColumns)
                {
                    Columns.Clear();
                    for (int i = 0; i < dataSource.Table.FieldCount; i++)
                    {
                        var column = new NDataColumn();
                        column.Bind(dataSource, dataSource.Table.GetFieldInfo(i).Name);
                        Columns.Add(column);
                    }
                }
            }
        }

        public event Function<NEventArgs> RowsRebuilded;

        /// <summary>Rebuilds the rows from the data source (sorted by the first sorting rule).</summary>
        public void Update()
        {
            Selection.DeselectAll();
            Rows.Clear();
            if (dataSource != null)
            {
                var order = new List<int>();
                for (int i = 0; i < dataSource.RowCount; i++) order.Add(i);
                // Only the first sorting rule orders the rows in this stub, and rows that compare
                // equal under it are not ordered by any later rule. The Nevron grid sorts by all
                // its sorting rules in turn, each later rule breaking ties left by the earlier
                // ones. List.Sort is also not stable, so equal rows may not keep their data source
                // order.
                if (SortingRules.Count > 0 && SortingRules[0].Column != null)
                {
                    var rule = SortingRules[0];
                    order.Sort((a, b) =>
                    {
                        var result = Comparer<object>.Default.Compare(rule.Column.GetRowValue(dataSource, a), rule.Column.GetRowValue(dataSource, b));
                        return rule.Direction == ENSortingDirection.Descending ? -result : result;
                    });
                }
                foreach (var index in order)
                {
                    var row = new NDataRow(index);
                    foreach (var column in Columns)
                    {
                        if (!column.Visible) continue;
                        var cell = new NDataCell { Column = column };
                        row.AppendChild(cell);
                        column.Format?.FormatDataCell(cell, column.GetRowValue(dataSource, index));
                    }
                    Rows.Add(row);
                }
            }
            RowsRebuilded?.Invoke(new NEventArgs(this));
        }
    }

    public class NGridContextMenu
    {
        public bool Show { get; set; } = true;
    }

    public class NTableGridView : NWidget
    {
        public static readonly NSchema NTableGridViewSchema = NSchema.Create(typeof(NTableGridView), NWidgetSchema);

        public NTableGridView()
        {
            Grid = new NTableGrid();
            AppendChild(Grid);
        }

        public NTableGrid Grid { get; }
        public NGroupingPanel GroupingPanel => Grid.GroupingPanel;
        public NGridContextMenu ContextMenu { get; } = new NGridContextMenu();
        public NVScrollBar VScrollBar { get; } = new NVScrollBar();

        protected virtual NRectangle GetInnerAdornersArea(NRectangle contentArea) => contentArea;
    }
}

namespace Nevron.Nov.Data
{
    public class NFieldInfo
    {
        public NFieldInfo(string name, Type type, bool allowNull)
        {
            Name = name;
            Type = type;
            AllowNull = allowNull;
        }

        public string Name { get; }
        public Type Type { get; }
        public bool AllowNull { get; }
    }

    /// <summary>A table of rows (arrays of values) over a list of fields, kept in memory.</summary>
    public class NMemoryDataTable
    {
        readonly List<NFieldInfo> fields = new List<NFieldInfo>();
        readonly List<object[]> rows = new List<object[]>();

        public int FieldCount => fields.Count;
        public int RowCount => rows.Count;

        public void AddField(NFieldInfo field) => fields.Add(field);
        public NFieldInfo GetFieldInfo(int index) => fields[index];
        public int GetFieldIndex(string name) => fields.FindIndex(f => f.Name == name);

        public void AddRow(params object[] values) => rows.Add(values);
        public void InsertRow(int index, params object[] values) => rows.Insert(index, values);
        public void RemoveRow(int index) => rows.RemoveAt(index);
        public void RemoveAllRows() => rows.Clear();
        public object GetValue(int row, int field) => field < rows[row].Length ? rows[row][field] : null;
    }

    public class NDataSource
    {
        public NDataSource(NMemoryDataTable table)
        {
            Table = table;
        }

        public NMemoryDataTable Table { get; }
        public int RowCount => Table.RowCount;

        public void AddRow(params object[] values) => Table.AddRow(values);
        public void InsertRow(int index, params object[] values) => Table.InsertRow(index, values);
        public void RemoveAllRows() => Table.RemoveAllRows();
        public int GetFieldIndex(string name) => Table.GetFieldIndex(name);
        public object GetValue(int row, int field) => Table.GetValue(row, field);
    }
}
