/*
 * Exports the doors-by-card-type grid as a document section. Rows are grouped by card-type
 * description, and each group gets a bold heading and then a table. The tables share the visible
 * bound columns in display order, minus the CardType and CardAccessGroup columns. The heading
 * carries both the card type and the card access group.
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
    public class DoorsByCardTypeDocumentBuilder : TableBasedExportDocumentBuilder
    {
        protected override Section CreateMainSection(RadDocument document, RadGridView grid)
        {
            var section = new Section();

            // The two excluded columns are the ones whose descriptions the group heading carries
            // instead.
            var columns = grid.Columns.OfType<GridViewBoundColumnBase>()
                .Where(c => c.IsVisible).OrderBy(c => c.DisplayIndex)
                .Where(c => c.UniqueName != "CardType" && c.UniqueName != "CardAccessGroup").ToArray();

            grid.Items.OfType<Business.Models.DoorByCardTypeInfo>()
                .GroupBy(x => x.CardTypeDescription)
                .ForEach(x =>
                {
                    // The title has the form "header type / header group"; both localized headers
                    // are fetched synchronously through Wait. The access-group part is read from
                    // the group's first row only, because grouping is by card type alone.
                    var groupingTitle = string.Format("{0} {1} / {2} {3}",
                        ResourceExtensions.GetResourceAsync("DoorsByCardTypeGrid", "CardTypeDescription",
                            "Header", LanguageContext.Instance.Current).Wait(),
                        x.First().CardTypeDescription,
                        ResourceExtensions.GetResourceAsync("DoorsByCardTypeGrid", "CardAccessGroupDescription",
                            "Header", LanguageContext.Instance.Current).Wait(),
                        x.First().CardAccessGroupDescription);

                    var groupingTitleParagraph = new Paragraph() { FontSize = 14, SpacingBefore = 10 };
                    groupingTitleParagraph.Inlines.Add(new Span(groupingTitle) { FontWeight = FontWeights.Bold });

                    // The group is materialized once so the inherited CreateTable receives a
                    // concrete array of this group's rows.
                    var groupedItems = x.ToArray();
                    var table = CreateTable(groupedItems, columns);

                    section.Blocks.Add(groupingTitleParagraph);
                    section.Blocks.Add(table);
                });

            return section;
        }
    }
}
