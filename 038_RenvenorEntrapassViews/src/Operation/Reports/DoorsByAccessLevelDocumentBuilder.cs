/*
 * Exports the doors-by-access-level grid as a document section. Visible bound columns are taken in
 * display order, without the AccessLevel column. Grid rows are grouped by access-level
 * description. Each group becomes a bold heading paragraph followed by its own table from the
 * inherited CreateTable.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Model;
using System.Linq;
using System;
using System.Reactive.Linq;
using System.Windows;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Contexts;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    public class DoorsByAccessLevelDocumentBuilder : TableBasedExportDocumentBuilder
    {
        protected override Section CreateMainSection(RadDocument document, RadGridView grid)
        {
            var section = new Section();

            // Every group table gets this same column set, in the order the grid shows it.
            var columns = grid.Columns.OfType<GridViewBoundColumnBase>()
                .Where(c => c.IsVisible).OrderBy(c => c.DisplayIndex)
                .Where(c => c.UniqueName != "AccessLevel").ToArray();

            grid.Items.OfType<Business.Models.DoorByAccessLevelInfo>()
                .GroupBy(x => x.AccessLevelDescription)
                .ForEach(x =>
            {
                // The heading joins the localized column header with the group's description; Wait
                // blocks until the resource lookup produces the header text.
                var groupingTitle = string.Format("{0} {1}",
                    ResourceExtensions.GetResourceAsync("DoorsByAccessLevelGrid", "AccessLevelDescription",
                        "Header", LanguageContext.Instance.Current).Wait(),
                    x.First().AccessLevelDescription);

                var groupingTitleParagraph = new Paragraph() { FontSize = 14, SpacingBefore = 10 };
                groupingTitleParagraph.Inlines.Add(new Span(groupingTitle) { FontWeight = FontWeights.Bold });

                var groupedItems = x.ToArray();
                var table = CreateTable(groupedItems, columns);

                // The heading goes in before its table, and groups come out in the order their
                // descriptions first appear in the grid items, as GroupBy keeps that order.
                section.Blocks.Add(groupingTitleParagraph);
                section.Blocks.Add(table);
            });

            return section;
        }
    }
}
