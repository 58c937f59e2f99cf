/*
 * Lays out a table as a dock panel: a header section at the top, a body section inside a
 * vertically scrolling area in the center, and a footer at the bottom. Measuring clears and
 * rebuilds one list of column widths shared by all three sections, plus row heights kept per
 * section, so columns line up across the sections. Arranging must follow a measure, since it reads
 * those lists to place every cell and row and to set the preferred sizes of the sections and the
 * panel. Row additions go to the body; the panel's own children are only the three docked parts.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public abstract class CTableBase : NLayoutPanel<NDockLayout, NWidget>
    {
        public static readonly NSchema CTableBaseSchema = NSchema.Create(typeof(CTableBase), NLayoutPanelSchema);
        /// <summary>
        /// Picks how cell widths are derived from the measured column widths during arrange; the
        /// default None uses them as measured.
        /// </summary>
        public static readonly NProperty ColumnFillModeProperty = CTableBaseSchema.AddSlot("ColumnFillMode", typeof(ENStackFillMode), ENStackFillMode.None);
        public static readonly NProperty ColumnAutoSizeWithBodyCellContentProperty = CTableBaseSchema.AddSlot("ColumnAutoSizeWithBodyCellContent", typeof(bool), true);

        private NScrollContent BodyScroll { get; set; }

        public CTableHeader Header { get; set; }

        public CTableBody Body { get; set; }

        public CTableFooter Footer { get; set; }

        /// <summary>
        /// Width of each column across all sections, indexed by column position; columns covered by
        /// a spanning cell count too.
        /// </summary>
        private readonly List<double> columnsWidth;
        /// <summary>
        /// Row heights per section, indexed by row; the keys are the three section instances made
        /// in the constructor.
        /// </summary>
        private readonly Dictionary<CTableSection, List<double>> rowsHeight;

        /// <summary>
        /// When false, single-column body cells do not widen columns; only the header, the footer
        /// and spanning cells set widths.
        /// </summary>
        public bool ColumnAutoSizeWithBodyCellContent { get; set; }

        public ENStackFillMode ColumnFillMode
        {
            get { return (ENStackFillMode)GetValue(ColumnFillModeProperty); }
            set { SetValue(ColumnFillModeProperty, value); }
        }

        public ENSelectionMode? SelectionMode
        {
            get { return Body.SelectionMode; }
            set { Body.SelectionMode = value; }
        }

        /// <summary>
        /// Raised with the vertical scrollbar's value each time that value changes.
        /// </summary>
        public event Function<double> VScrollPositionChanged;

        static CTableBase()
        {
            // Changing either slot triggers a new arrange; the auto-size slot also triggers a
            // measure, since it changes which cells set widths.
            ColumnFillModeProperty.SetAffectsArrange(true);
            ColumnAutoSizeWithBodyCellContentProperty.SetAffectsArrange(true);
            ColumnAutoSizeWithBodyCellContentProperty.SetAffectsMeasure(true);
        }

        public CTableBase()
        {
            // The sections are made first because they are the row-height keys below, and the
            // SelectionMode setter writes into Body.
            Header = new CTableHeader();
            Body = new CTableBody();
            Footer = new CTableFooter();

            InitializeScrollContent();

            columnsWidth = new List<double>();
            rowsHeight = new Dictionary<CTableSection, List<double>>()
            {
                { Header, new List<double>() },
                { Body, new List<double>() },
                { Footer, new List<double>() }
            };

            SelectionMode = null;
            ColumnAutoSizeWithBodyCellContent = true;

            Dock(Header, ENDockArea.Top);

            // The body scrolls inside BodyScroll, while the header and footer stay docked above
            // and below it.
            BodyScroll.Content = Body;

            Dock(BodyScroll, ENDockArea.Center);
            Dock(Footer, ENDockArea.Bottom);
        }

        /// <summary>
        /// Each Add overload forwards to the body, so rows never land in the header or footer
        /// through these methods.
        /// </summary>
        public void Add(params CTableCell[] cells)
        {
            Body.Add(cells);
        }

        public void Add(params object[] cells)
        {
            Body.Add(cells);
        }

        public void Add(object tag, CTableCell[] cells)
        {
            Body.Add(tag, cells);
        }

        public void Add(object tag, object[] cells)
        {
            Body.Add(tag, cells);
        }

        public void Add(object tag, CTableRow row)
        {
            Body.Add(tag, row);
        }

        private void Dock(NWidget widget, ENDockArea dockArea)
        {
            NDockLayout.SetDockArea(widget, dockArea);
            // base.Add reaches the panel's own child list; the table's Add overloads would send
            // the widget into the body.
            base.Add(widget);
        }

        private void InitializeScrollContent()
        {
            BodyScroll = new CScrollContent();
            BodyScroll.Border = new NBorder()
            {
                LeftSide = new NBorderSide() { Fill = new NColorFill(NColor.Transparent) },
                RightSide = new NBorderSide() { Fill = new NColorFill(NColor.Transparent) },
                TopSide = new NBorderSide() { Fill = new NColorFill(NColor.Transparent) },
                BottomSide = new NBorderSide() { Fill = new NColorFill(NColor.Transparent) }
            };
            BodyScroll.BorderThickness = NMargins.Zero;
            BodyScroll.VScrollBar.ValueChanged += delegate (NValueChangeEventArgs e)
            {
                VScrollPositionChanged?.Invoke(BodyScroll.VScrollBar.Value);
            };
            // Horizontal scrolling is off; ArrangeContent widens the panel through PreferredWidth
            // instead.
            BodyScroll.HScrollMode = ENScrollMode.Never;
        }

        /// <summary>
        /// Places the cells of one section by column width and fill mode, and stacks the rows from
        /// y 0. A row with no cells gets width 0.
        /// </summary>
        private void RearrangeCellsAndRows(double areaX, double areaWidth, CTableSection tableSection)
        {
            double areaY = 0;

            for (int row = 0; row < tableSection.Rows.Count(); row++)
            {
                CTableCell cell = null;
                CTableRow currentRow = tableSection.Rows.ElementAt(row);
                double currentRowHeight = row >= rowsHeight[tableSection].Count ? 0 : rowsHeight[tableSection][row];
                double currentCellX = areaX;
                int columnIndex = 0;

                for (int col = 0; col < currentRow.Cells.Count; col++)
                {
                    cell = currentRow.Cells[col];

                    double currentCellWidth;
                    // Example with an area width of 600 and measured columns 100, 150 and 200:
                    // Equal, First and Auto give 200 to each column. Last gives column 0 the
                    // remainder, 600 - 350 = 250, and the others their measured width.
                    // FirstAndLast gives the last column 600 - 250 = 350. None uses the measured
                    // widths, and 0 past them.
                    switch (ColumnFillMode)
                    {
                        case ENStackFillMode.Equal:
                        case ENStackFillMode.First:
                        case ENStackFillMode.Auto:
                            currentCellWidth = areaWidth / columnsWidth.Count;
                            break;
                        case ENStackFillMode.Last:
                            if (columnIndex != 0)
                            {
                                currentCellWidth = columnsWidth[columnIndex];
                            }
                            else
                            {
                                currentCellWidth = areaWidth;
                                for (int i = 1; i < columnsWidth.Count; i++)
                                {
                                    currentCellWidth -= columnsWidth[i];
                                }
                            }
                            break;
                        case ENStackFillMode.FirstAndLast:
                            if (columnIndex != columnsWidth.Count - 1)
                            {
                                currentCellWidth = columnsWidth[columnIndex];
                            }
                            else
                            {
                                currentCellWidth = areaWidth;
                                for (int i = 0; i < columnsWidth.Count - 1; i++)
                                {
                                    currentCellWidth -= columnsWidth[i];
                                }
                            }
                            break;
                        case ENStackFillMode.None:
                        default:
                            currentCellWidth = columnIndex >= columnsWidth.Count ? 0 : columnsWidth[columnIndex];
                            break;
                    }

                    // A spanning cell adds the widths of the columns it covers and moves
                    // columnIndex past them; covered columns beyond the measured count add
                    // nothing.
                    if (cell.ColumnSpan > 1)
                    {
                        int startColumn = columnIndex;
                        for (int i = 1; i < cell.ColumnSpan; i++)
                        {
                            if (startColumn + i < columnsWidth.Count)
                            {
                                if (ColumnFillMode == ENStackFillMode.Equal || ColumnFillMode == ENStackFillMode.First || ColumnFillMode == ENStackFillMode.Auto)
                                {
                                    currentCellWidth += areaWidth / columnsWidth.Count;
                                }
                                else
                                {
                                    currentCellWidth += columnsWidth[startColumn + i];
                                }
                                columnIndex++;
                            }
                        }
                    }
                    cell.X = currentCellX;
                    // Cells sit at y 0 inside their row; the row itself carries the vertical
                    // offset.
                    cell.Y = 0;
                    cell.Width = currentCellWidth;
                    cell.Height = currentRowHeight;

                    currentCellX += currentCellWidth;
                    columnIndex++;
                }
                currentRow.X = 0;
                currentRow.Y = areaY;
                // The row's width ends at the right edge of its last cell.
                currentRow.Width = cell == null ? 0 : cell.X + cell.Width;
                currentRow.Height = currentRowHeight;

                areaY += currentRowHeight;
            }
        }

        /// <summary>
        /// First pass: each row's height is the tallest of its cells, and single-column cells widen
        /// their column when updateColumnWidth is set. Second pass: spanning cells, measured once
        /// every single-column width is known, grow only the last column they cover.
        /// </summary>
        private void EvaluateCellSize(CTableSection tableSection, bool defaultMeasure, bool updateColumnWidth)
        {
            for (int row = 0; row < tableSection.Rows.Count; row++)
            {
                CTableRow currentRow = tableSection.Rows[row];
                int columnIndex = 0;
                // Every row, even one with no cells, has its height entry.
                if (rowsHeight[tableSection].Count <= row)
                {
                    rowsHeight[tableSection].Add(0);
                }
                for (int col = 0; col < currentRow.Cells.Count; col++)
                {
                    CTableCell cell = currentRow.Cells[col];
                    NSize cellSize = cell.GetMeasure(defaultMeasure);

                    // Pads the list with zeros so a row with more columns than any seen so far can
                    // be indexed.
                    while (columnsWidth.Count <= columnIndex)
                    {
                        columnsWidth.Add(0);
                    }

                    if (updateColumnWidth && cell.ColumnSpan <= 1)
                    {
                        columnsWidth[columnIndex] = System.Math.Max(columnsWidth[columnIndex], cellSize.Width);
                    }

                    rowsHeight[tableSection][row] = System.Math.Max(rowsHeight[tableSection][row], cellSize.Height);
                    // Advancing by the span keeps later cells in the row on their own column; a
                    // span of 0 or 1 counts as one column.
                    columnIndex += System.Math.Max(1, cell.ColumnSpan);
                }
            }

            for (int row = 0; row < tableSection.Rows.Count; row++)
            {
                CTableRow currentRow = tableSection.Rows[row];
                int columnIndex = 0;
                for (int col = 0; col < currentRow.Cells.Count; col++)
                {
                    CTableCell cell = currentRow.Cells[col];

                    if (cell.ColumnSpan > 1)
                    {
                        NSize cellSize = cell.GetMeasure(defaultMeasure);

                        double columnsWidthSum = 0;
                        int lastIndexColumnsWidth = columnIndex;
                        // This sums over the spanned columns only. Example:
                        // a cell 300 wide over columns of 100 and 150 adds 50 to the last one.
                        for (int i = columnIndex; i < columnsWidth.Count && i < columnIndex + cell.ColumnSpan; i++)
                        {
                            columnsWidthSum += columnsWidth[i];
                            lastIndexColumnsWidth = i;
                        }

                        if (cellSize.Width > columnsWidthSum)
                        {
                            columnsWidth[lastIndexColumnsWidth] += (cellSize.Width - columnsWidthSum);
                        }
                    }
                    columnIndex += System.Math.Max(1, cell.ColumnSpan);
                }
            }
        }

        protected override void ArrangeContent(NRectangle contentArea)
        {
            base.ArrangeContent(contentArea);

            // Cells are placed only when the parent is a widget; each section gets the full
            // content width, so the fill modes stretch the columns to the panel.
            if (ParentNode is NWidget)
            {
                double ancestorWidth = contentArea.Width;

                RearrangeCellsAndRows(0, ancestorWidth, Header);
                RearrangeCellsAndRows(0, ancestorWidth, Body);
                RearrangeCellsAndRows(0, ancestorWidth, Footer);

                // Section preferred widths use the sum of the measured widths, not the
                // fill-adjusted widths.
                Header.PreferredWidth = Body.PreferredWidth = Footer.PreferredWidth = columnsWidth.Sum();

                Header.PreferredHeight = rowsHeight[Header].Sum();
                Body.PreferredHeight = rowsHeight[Body].Sum();
                Footer.PreferredHeight = rowsHeight[Footer].Sum();
            }

            var bodyVScrolVisible = BodyScroll.VScrollBar.Visibility == ENVisibility.Visible ? BodyScroll.VScrollBar.Width : 0;
            var borderThicknessHorizontalSum = BodyScroll.BorderThickness.Left + BodyScroll.BorderThickness.Right;

            // Example: columns of 100 and 150, a visible scrollbar 17 wide and zero borders give
            // 267.1.
            PreferredWidth = columnsWidth.Sum() + bodyVScrolVisible + borderThicknessHorizontalSum + 0.1;
        }

        /// <summary>
        /// Clears the body rows and the header's sort; the header and footer rows stay.
        /// </summary>
        public void Empty()
        {
            Header.ResetSort();
            Body.Clear();
        }

        protected override NSize MeasureContent(bool defaultMeasure)
        {
            // Widths and heights are rebuilt from scratch so removed rows or cells leave no stale
            // sizes.
            columnsWidth.Clear();
            rowsHeight.Values.ForEach(value => value.Clear());
            NSize size = new NSize();

            // Order matters because the columns are shared: header widths come first, then the
            // body's if enabled, then the footer's. Example: a header row of 20, body rows of 20
            // and 20 and no footer give a height of 61, the extra 1 added after the body.
            MeasureContent(defaultMeasure, ref size, Header, true);
            MeasureContent(defaultMeasure, ref size, Body, ColumnAutoSizeWithBodyCellContent);
            size.Height++;
            MeasureContent(defaultMeasure, ref size, Footer, true);

            size.Width = columnsWidth.Sum();

            return size;
        }

        private void MeasureContent(bool defaultMeasure, ref NSize size, CTableSection tableSection, bool updateColumnWidth)
        {
            EvaluateCellSize(tableSection, defaultMeasure, updateColumnWidth);

            // Every row has a height entry here, since EvaluateCellSize adds one per row.
            for (int row = 0; row < tableSection.Rows.Count(); row++)
            {
                size.Height += rowsHeight[tableSection][row];
            }
        }

        protected override NDockLayout CreateLayout()
        {
            return new NDockLayout();
        }
    }
}
