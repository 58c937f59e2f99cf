/*
 * Turns data into export files in three ways. CSV is written through a typed class map with
 * per-row progress, Excel gets a single worksheet from string rows, and PDF is rendered from HTML
 * built here. The PDF path builds the markup in ToHtml, encodes every text it places through
 * Encode, and hands the page to the injected converter, which writes to the model's path. The
 * three exports share no state besides that converter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CsvHelper.Configuration;
using DinkToPdf;
using DinkToPdf.Contracts;
using OfficeOpenXml;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Business.Models.Export;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Writes lists to CSV, Excel and PDF files.
    /// </summary>
    public class ImportExportService
    {
        /// <summary>
        /// HTML-to-PDF converter supplied by the caller; only ExportToPDF uses it.
        /// </summary>
        private readonly IConverter converter;

        public ImportExportService(IConverter converter)
        {
            this.converter = converter;
        }

        /// <summary>
        /// Writes the list through the map TMap, reporting each written row and its share of the
        /// list; writeFinished is raised once the file is closed.
        /// </summary>
        public async Task ExportToCsvAsync<TModel, TMap>(string path, CancellationToken cancellationToken, IEnumerable<TModel> list, Action<ProgressUpdateModel<TModel>> progress, EventHandler writeFinished, bool includeHeader)
            where TModel : ModelBase
            where TMap : ClassMap<TModel>
        {
            // The list is materialized once, so the source is enumerated a single time and
            // models.Count matches the rows handed to the writer.
            var models = list.ToList();
            var writer = new CCsvWriter<TModel>(new StreamWriter(path, false, Encoding.UTF8)) { IncludeHeader = includeHeader };
            writer.RegisterMap<TMap>();
            int written = 0;
            writer.RowWritten += (sender, model) =>
            {
                written++;
                // Percent done, as a double. The 3rd of 4 rows reports 75.0, and the 1st of 3
                // reports 33.33.
                progress?.Invoke(new ProgressUpdateModel<TModel> { Current = model, CurrentPercentage = written * 100.0 / models.Count });
            };
            if (writeFinished != null)
            {
                writer.WriteFinished += writeFinished;
            }

            await writer.Write(models, cancellationToken);
        }

        /// <summary>
        /// Writes one worksheet: the titles on the first row, then a row per line of data.
        /// </summary>
        public void ExportToExcel(string path, IEnumerable<ICollection<string>> data, IEnumerable<string> titles)
        {
            using (var package = new ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Export");
                int row = 1;
                // The titles are put in front of the data as one extra line, so they land on row 1
                // and data starts on row 2; EPPlus cells are 1-based.
                foreach (var line in new[] { titles.ToList() }.Concat(data))
                {
                    int column = 1;
                    foreach (string value in line)
                    {
                        // Each value goes to the next column of the current row. A shorter line
                        // simply leaves its trailing cells empty.
                        sheet.Cells[row, column++].Value = value;
                    }

                    row++;
                }

                package.SaveAs(new FileInfo(path));
            }
        }

        /// <summary>
        /// Writes the export as a PDF at the model's path: title, date, logo, filters and a table
        /// per data model.
        /// </summary>
        public void ExportToPDF(ExportModel model, bool isLandscape)
        {
            var document = new HtmlToPdfDocument();
            // A landscape request from the caller wins; otherwise the model's own orientation is
            // used.
            document.GlobalSettings.Orientation = isLandscape ? Orientation.Landscape : model.Orientation;
            document.GlobalSettings.PaperSize = model.PaperSize;
            document.GlobalSettings.DocumentTitle = model.Title;
            document.GlobalSettings.Out = model.Path;
            var page = new ObjectSettings { HtmlContent = ToHtml(model) };
            if (model.ShowPages)
            {
                // The converter fills [page] and [toPage] with the current page and the page
                // count, giving for example 2/5 in the right footer.
                page.FooterSettings.Right = "[page]/[toPage]";
            }

            document.Objects.Add(page);
            converter.Convert(document);
        }

        /// <summary>
        /// Builds one self-contained HTML page with inline styles and the logo embedded as a base64
        /// data URI, so no outside file is needed. Headings come first, then one table per export
        /// data model, taken from all content models in order.
        /// </summary>
        private static string ToHtml(ExportModel model)
        {
            var html = new StringBuilder("<html><head><meta charset=\"utf-8\"/><style>")
                .Append("body{font-family:sans-serif;font-size:11px}table{border-collapse:collapse;width:100%;margin-bottom:12px}")
                .Append("th,td{border:1px solid #999;padding:3px;text-align:left}th{background:#ddd}</style></head><body>");
            // A null or empty logo adds no img element at all.
            if (model.Logo != null && model.Logo.Length > 0)
            {
                html.Append("<img style=\"max-height:60px\" src=\"data:image/jpeg;base64,").Append(Convert.ToBase64String(model.Logo)).Append("\"/>");
            }

            html.Append("<h1>").Append(Encode(model.Title)).Append("</h1>");
            if (!string.IsNullOrEmpty(model.SubTitle))
            {
                html.Append("<h2>").Append(Encode(model.SubTitle)).Append("</h2>");
            }

            html.Append("<p>").Append(Encode(model.DateTime.ToString())).Append("</p>");
            if (!string.IsNullOrEmpty(model.Filters))
            {
                html.Append("<p>").Append(Encode(model.Filters)).Append("</p>");
            }

            // A null content list produces no tables. Data models from every content model are
            // flattened into one sequence.
            foreach (var table in (model.ExportContentModels ?? Enumerable.Empty<ExportContentModel>()).SelectMany(x => x.ExportDataModels))
            {
                html.Append("<table><tr>");
                foreach (string title in table.Header)
                {
                    html.Append("<th>").Append(Encode(title)).Append("</th>");
                }

                html.Append("</tr>");
                foreach (var line in table.Body)
                {
                    html.Append("<tr>");
                    foreach (object value in line)
                    {
                        // A null cell value becomes an empty cell through Encode.
                        html.Append("<td>").Append(Encode(value?.ToString())).Append("</td>");
                    }

                    html.Append("</tr>");
                }

                html.Append("</table>");
            }

            return html.Append("</body></html>").ToString();
        }

        /// <summary>
        /// Encoding keeps characters such as &lt; and &amp; in titles or cells from being read as
        /// markup; null becomes an empty string.
        /// </summary>
        private static string Encode(string text) => WebUtility.HtmlEncode(text ?? string.Empty);
    }
}
