/*
 * Three tests of CTable: filling rows from items with single selection on a mouse press, sorting
 * on a sortable header press, and layout of rows that have no cells. PressableCell calls
 * OnMouseDown from inside a CTableHeaderCell subclass, so a test can raise a press without real
 * input.
 */
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Xunit;

namespace Renvenor.Tests.Nov
{
    public class TableControlTests
    {
        /// <summary>A cell the test can press, as the mouse would.</summary>
        class PressableCell : CTableHeaderCell
        {
            public PressableCell(object content, ColumnSortMode sortMode = ColumnSortMode.None) : base(content, sortMode) { }

            /// <summary>
            /// The arguments target the cell itself with one left click, as a press on it would.
            /// </summary>
            public void Press() => OnMouseDown(new NMouseButtonEventArgs { TargetNode = this, Button = ENMouseButtons.Left, Clicks = 1 });
        }

        [Fact]
        public void TableFillsRowsFromItemsAndSelectsOnlyThePressedRow()
        {
            // Add takes a row tag and either plain objects, which come back as cells with NLabel
            // content, or ready-made cells.
            var table = new CTable { SelectionMode = ENSelectionMode.Single };
            var doorCell = new PressableCell("Door 2");
            table.Add("door1", new object[] { "Door 1", "Open" });
            table.Add("door2", new CTableCell[] { doorCell, new CTableCell("Closed") });

            var rows = table.Body.Rows;
            Assert.Equal(new object[] { "door1", "door2" }, rows.Select(r => r.Tag));
            Assert.Equal("Open", ((NLabel)rows[0].Cells[1].Content).Text);
            // Rows alternate from the first: row 0 is plain and row 1 is alternate.
            Assert.False(rows[0].AlternateRow);
            Assert.True(rows[1].AlternateRow);

            var changes = new List<string>();
            foreach (var row in rows)
            {
                // Every row's SelectionChanged is logged as tag=selected, in the order raised.
                row.SelectionChanged += (sender, selected) => changes.Add(((CTableRow)sender).Tag + "=" + selected);
            }
            object pressedRowTag = null;
            table.Body.TableRowMouseDown += (sender, arg) => pressedRowTag = ((CTableRow)sender).Tag;

            // Pressing the cell inside row door2 reaches both the row and the body's
            // TableRowMouseDown.
            doorCell.Press();

            Assert.Equal("door2", pressedRowTag);
            Assert.Same(rows[1], table.Body.SelectedRow);
            // door1 reports False before door2 reports True, even though door1 was never selected:
            // every row hears the change.
            Assert.Equal(new[] { "door1=False", "door2=True" }, changes);
            Assert.True(rows[1].Selected);
            Assert.False(rows[0].Selected);
            // Selection marks only the pressed cell; the other cell of the same row stays
            // unselected.
            Assert.True(doorCell.GetIsSelected());
            Assert.False(rows[1].Cells[1].GetIsSelected());
        }

        [Fact]
        public void PressingASortableHeaderCellSortsTheBodyAndThenReversesIt()
        {
            // Rows are added as b, c, a, so the first press must reorder them.
            var table = new CTable();
            var nameHeader = new PressableCell("Name", ColumnSortMode.Content);
            table.Header.Add(nameHeader, new CTableHeaderCell("State"));
            table.Add("b", new object[] { "Bravo", "1" });
            table.Add("c", new object[] { "Charlie", "2" });
            table.Add("a", new object[] { "Alpha", "3" });

            // The first press sorts by content ascending: Alpha, Bravo, Charlie gives a, b, c.
            nameHeader.Press();
            Assert.Equal(new object[] { "a", "b", "c" }, table.Body.Rows.Select(r => r.Tag));
            Assert.Equal(ColumnSortDirection.Ascending, nameHeader.SortDirection);

            // A second press on the same header reverses the order.
            nameHeader.Press();
            Assert.Equal(new object[] { "c", "b", "a" }, table.Body.Rows.Select(r => r.Tag));
            Assert.Equal(ColumnSortDirection.Descending, nameHeader.SortDirection);
            // Alternation follows position after sorting, not the row it was first given to.
            Assert.False(table.Body.Rows[0].AlternateRow);
            Assert.True(table.Body.Rows[1].AlternateRow);
        }

        [Fact]
        public void ARowWithNoCellsIsMeasuredAndArrangedWithoutWidthOrHeight()
        {
            var table = new CTable();
            // The stack panel gives the table a parent for measure and arrange.
            new NStackPanel().Add(table);
            table.Add("empty", new CTableRow());
            table.Add("door1", new object[] { "Door 1", "Open" });
            table.Add("empty2", new CTableRow());

            // The table is measured, then arranged into 400 by 300.
            table.GetMeasure();
            table.SetBounds(0, 0, 400, 300);

            // A row without cells gets zero width, and door1 starts at Y 0, so the empty row above
            // it takes no height either. empty2 starts exactly at door1's height.
            Assert.Equal(0, table.Body.Rows[0].Width);
            Assert.Equal(0, table.Body.Rows[1].Y);
            Assert.True(table.Body.Rows[1].Width > 0);
            Assert.Equal(table.Body.Rows[1].Height, table.Body.Rows[2].Y);
            Assert.Equal(0, table.Body.Rows[2].Width);
        }
    }
}
