/*
 * Flattens every table found directly in the document's sections into rows of cell texts, in
 * document order. It then writes those rows to the stream either as CSV or as an ExcelML workbook
 * with a single worksheet. The writer is flushed but not disposed, so the stream stays with the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using Telerik.Windows.Documents.Model;
using Renvenor.Entrapass.ViewModels.Operation.Reports;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// Writes the rows of a report document's tables as a spreadsheet: CSV (quoted fields, one line a
    /// row) or Excel's XML spreadsheet (ExcelML).
    /// </summary>
    public class TableDocumentExporter : IDocumentExporter
    {
        private readonly Stream outputStream;
        private readonly RenvenorExportFormat format;

        public TableDocumentExporter(Stream outputStream, RenvenorExportFormat format)
        {
            this.outputStream = outputStream;
            this.format = format;
        }

        public void ExportDocument(IExportDocument document)
        {
            // Only tables that are top-level blocks of a section are read; the query runs lazily
            // when one of the writers enumerates it.
            var rows = document.GetDocument<RadDocument>().Sections
                .SelectMany(section => section.Blocks.OfType<Table>())
                .SelectMany(table => table.Rows)
                .Select(row => row.Cells.Select(cell => cell.Text).ToList());

            // UTF8Encoding(false) writes no byte order mark at the start of the output.
            var writer = new StreamWriter(outputStream, new UTF8Encoding(false));
            // In CSV, every field is quoted and inner quotes are doubled, so the text a"b,c is
            // written as "a""b,c" and its comma stays inside the field.
            if (format == RenvenorExportFormat.ExcelML)
                WriteExcelML(writer, rows);
            else
                foreach (var row in rows)
                    writer.WriteLine(string.Join(",", row.Select(text => "\"" + text.Replace("\"", "\"\"") + "\"")));
            writer.Flush();
            ExportCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Every cell is typed as String, and its text passes through SecurityElement.Escape, which
        /// turns &lt;, &gt;, &amp;, quotes and apostrophes into XML entities so that the text stays
        /// inside the Data element.
        /// </summary>
        private static void WriteExcelML(TextWriter writer, IEnumerable<List<string>> rows)
        {
            writer.WriteLine("<?xml version=\"1.0\"?>");
            writer.WriteLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            writer.WriteLine("<Worksheet ss:Name=\"Report\"><Table>");
            foreach (var row in rows)
                writer.WriteLine("<Row>" + string.Concat(row.Select(text =>
                    "<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(text) + "</Data></Cell>")) + "</Row>");
            writer.WriteLine("</Table></Worksheet></Workbook>");
        }

        public event EventHandler ExportCompleted;
    }
}
