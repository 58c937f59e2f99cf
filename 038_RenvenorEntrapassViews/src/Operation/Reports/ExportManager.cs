/*
 * Turns a report into a file or a printout. Every path ends in Export, which asks the context's
 * document builder for a document, stamps the chosen format on it and hands it to the exporter
 * that the factory maps that format to. HTML, text and PDF go through Telerik format providers,
 * while CSV and ExcelML go through the table exporter. The save commands first let the user pick a
 * file in a save dialog and write nothing if it is cancelled. Printing writes a PDF to a temporary
 * file, passes it to the lp command and deletes the file once lp has exited.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.FormatProviders.Pdf;
using Telerik.Windows.Documents.FormatProviders.Txt;
using Renvenor.Entrapass.ViewModels.Operation.Reports;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// Exports a report's document to a file that the user chooses (PDF, Excel, CSV) or prints it
    /// (as PDF, to the system's default printer through lp).
    /// </summary>
    public class ExportManager : IExportManager
    {
        /// <summary>
        /// One entry per format, each building a new exporter around the stream it is given; Print
        /// maps to the same PDF writer as Pdf, so a printout carries the same content as a PDF
        /// export.
        /// </summary>
        private readonly IDocumentExporterFactory exporterFactory = new DocumentExporterFactory(
            new Dictionary<RenvenorExportFormat, Func<Stream, IDocumentExporter>>
            {
                { RenvenorExportFormat.Default, stream => new RadDocumentExporter(stream, new HtmlFormatProvider()) },
                { RenvenorExportFormat.Text, stream => new RadDocumentExporter(stream, new TxtFormatProvider()) },
                { RenvenorExportFormat.Pdf, stream => new RadDocumentExporter(stream, new PdfFormatProvider()) },
                { RenvenorExportFormat.Print, stream => new RadDocumentExporter(stream, new PdfFormatProvider()) },
                { RenvenorExportFormat.Csv, stream => new TableDocumentExporter(stream, RenvenorExportFormat.Csv) },
                { RenvenorExportFormat.ExcelML, stream => new TableDocumentExporter(stream, RenvenorExportFormat.ExcelML) }
            });

        public void PrintGridView(IExportDocumentContext context)
        {
            // The GUID in "N" form (32 hex digits, no dashes) gives each print run its own file
            // name in the temp directory.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            // The using block closes the stream before lp starts, so the PDF is complete on disk
            // when lp reads it.
            using (var stream = File.Create(file))
                Export(context, RenvenorExportFormat.Print, stream);
            // The path is quoted so that a temp directory containing spaces reaches lp as one
            // argument; waiting for exit keeps the file in place until lp is done with it.
            Process.Start(new ProcessStartInfo("lp", "\"" + file + "\"") { UseShellExecute = false }).WaitForExit();
            File.Delete(file);
        }

        public void ExportPDF(IExportDocumentContext context)
        {
            ExportToChosenFile(context, RenvenorExportFormat.Pdf, "pdf", "PDF (*.pdf)|*.pdf");
        }

        public void ExportToExcel(IExportDocumentContext context)
        {
            ExportToChosenFile(context, RenvenorExportFormat.ExcelML, "xls", "Excel (*.xls)|*.xls");
        }

        public void ExportToCsv(IExportDocumentContext context)
        {
            ExportToChosenFile(context, RenvenorExportFormat.Csv, "csv", "CSV (*.csv)|*.csv");
        }

        /// <summary>
        /// Builds the report's document and writes it in the format to the output.
        /// </summary>
        public void Export(IExportDocumentContext context, RenvenorExportFormat format, Stream output)
        {
            var document = context.DocumentBuilder.BuildDocument(context);
            document.Format = format;
            exporterFactory.CreateDocumentExporter(format, output).ExportDocument(document);
        }

        private void ExportToChosenFile(IExportDocumentContext context, RenvenorExportFormat format, string extension, string filter)
        {
            // The report title is offered as the file name, and DefaultExt supplies the extension
            // when the user types none.
            var dialog = new SaveFileDialog { DefaultExt = extension, Filter = filter, FileName = context.Title };
            // ShowDialog returns a nullable bool; both null and false end the export without
            // creating or touching any file.
            if (dialog.ShowDialog() != true)
                return;

            // OpenFile opens the chosen file for writing, and the using block closes it after
            // Export has written the document.
            using (var stream = dialog.OpenFile())
                Export(context, format, stream);
        }
    }
}
