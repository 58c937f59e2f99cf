/*
 * Exports the quick-report grid as a single table. A combined Event column built from each row's
 * event date, time, text and description comes first. It is followed by the grid's other visible
 * bound columns in display order. Each cell value is read through the matching grid column.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Model;
using Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    public class QuickReportDocumentBuilder : TableBasedExportDocumentBuilder
    {
        protected override Section CreateMainSection(RadDocument document, RadGridView grid)
        {
            var section = new Section();

            // The four event columns are dropped here because their values appear in the combined
            // Event column instead.
            var columns = grid.Columns.OfType<GridViewBoundColumnBase>()
                .Where(c => c.IsVisible).OrderBy(c => c.DisplayIndex)
                .Where(x => x.UniqueName != "EventDate" && x.UniqueName != "EventTime" && 
                    x.UniqueName != "EventDescription" && x.UniqueName != "EventText").ToArray();

            var configurations = new List<ColumnConfiguration<QuickReportDataRow>>();
            configurations.Add(new ColumnConfiguration<QuickReportDataRow>()
                {
                    Header = "Event",
                    GetValueForItem = q => string.Format("{0} {1} - {2} \n {3}", 
                        q.EventInfo.EventDate, q.EventInfo.EventTime, q.EventInfo.EventText, q.EventInfo.Description),
                    WidthInPercent = columns.Length == 0 ? 100 : 60
                });

            // The other columns split the remaining 40 percent evenly; with 3 columns each gets
            // 40/3 ≈ 13.33, since the float cast keeps the fraction.
            foreach (var column1 in columns)
            {
                // Each lambda captures this per-iteration copy, so every cell reads its own
                // column.
                var column = column1;
                configurations.Add(new ColumnConfiguration<QuickReportDataRow>()
                {
                    Header = column.Header.ToString(),
                    GetValueForItem = q => GetValueForQuickReportDataRow(q, column),
                    WidthInPercent = (float) 40/columns.Length
                });
            }

            var table = CreateTable(grid.Items.OfType<QuickReportDataRow>(), configurations.ToArray());
            
            section.Blocks.Add(table);

            return section;
        }

        string GetValueForQuickReportDataRow(QuickReportDataRow item, GridViewBoundColumnBase column)
        {
            var value =column.GetValueForItem(item);
            // A null cell value becomes a null string rather than throwing on ToString.
            return value == null ? null : value.ToString();
        }
    }
}
