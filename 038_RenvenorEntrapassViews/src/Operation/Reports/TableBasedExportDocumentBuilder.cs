/*
 * Builds a one-section RadDocument for a report from a Telerik grid view. A subclass makes the
 * main section, and BuildDocument puts a bold title paragraph before everything in it. CreateTable
 * turns items into a header row followed by one row per item, with each cell holding the text that
 * a column configuration gives. The grid overload derives those configurations from the grid's
 * bound columns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Model;
using Renvenor.Entrapass.ViewModels.Operation.Reports;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// Builds a report's document from its grid: the title, then the main section that each report
    /// makes of tables (a header row, then one row per item).
    /// </summary>
    public abstract class TableBasedExportDocumentBuilder : IExportDocumentBuilder
    {
        public IExportDocument BuildDocument(IExportDocumentContext context)
        {
            var document = new RadDocument();
            // The cast requires the context to be a RadExportDocumentContext; any other context
            // type throws an InvalidCastException here.
            var section = CreateMainSection(document, ((RadExportDocumentContext)context).Grid);

            var title = new Paragraph { FontSize = 16 };
            title.Inlines.Add(new Span(context.Title) { FontWeight = FontWeights.Bold });
            // Inserting at index 0 puts the title above whatever blocks the subclass has already
            // placed in the section.
            section.Blocks.Insert(0, title);

            document.Sections.Add(section);
            return new RadExportDocument(document);
        }

        protected abstract Section CreateMainSection(RadDocument document, RadGridView grid);

        /// <summary>
        /// A table of the items with the grid's columns, each as wide as the others.
        /// </summary>
        protected Table CreateTable(object[] items, GridViewBoundColumnBase[] columns)
        {
            // Every column gets an equal share of the width: with 4 columns, 100f / 4 gives 25
            // percent each. A null header or value is passed on as null rather than having
            // ToString called on it.
            return CreateTable(items, columns.Select(column => new ColumnConfiguration<object>
            {
                Header = column.Header == null ? null : column.Header.ToString(),
                GetValueForItem = item =>
                {
                    var value = column.GetValueForItem(item);
                    return value == null ? null : value.ToString();
                },
                WidthInPercent = 100f / columns.Length
            }).ToArray());
        }

        protected Table CreateTable<T>(IEnumerable<T> items, ColumnConfiguration<T>[] configurations)
        {
            var table = new Table();
            // The header row always comes first and is the only bold one; with no items, the table
            // holds just that row.
            table.Rows.Add(CreateRow(configurations, configuration => configuration.Header, true));
            foreach (var item in items)
                table.Rows.Add(CreateRow(configurations, configuration => configuration.GetValueForItem(item), false));
            return table;
        }

        private static TableRow CreateRow<T>(ColumnConfiguration<T>[] configurations, System.Func<ColumnConfiguration<T>, string> text, bool isHeader)
        {
            var row = new TableRow();
            foreach (var configuration in configurations)
            {
                var paragraph = new Paragraph();
                // The delegate decides what each cell shows: the header for the header row,
                // otherwise the item's value.
                var span = new Span(text(configuration));
                if (isHeader)
                    span.FontWeight = FontWeights.Bold;
                paragraph.Inlines.Add(span);

                var cell = new TableCell { PreferredWidthInPercent = configuration.WidthInPercent };
                cell.Blocks.Add(paragraph);
                row.Cells.Add(cell);
            }
            return row;
        }
    }
}
