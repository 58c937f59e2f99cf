/*
 * Pairs one output stream with one Telerik format provider, so that a single exporter writes the
 * RadDocument held by an export document in that provider's format and then tells listeners it is
 * done.
 */
using System;
using System.IO;
using Telerik.Windows.Documents.FormatProviders;
using Telerik.Windows.Documents.Model;
using Renvenor.Entrapass.ViewModels.Operation.Reports;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// Writes a report's RadDocument to the output stream with one of Telerik's format providers.
    /// </summary>
    public class RadDocumentExporter : IDocumentExporter
    {
        private readonly Stream outputStream;
        private readonly IDocumentFormatProvider formatProvider;

        public RadDocumentExporter(Stream outputStream, IDocumentFormatProvider formatProvider)
        {
            this.outputStream = outputStream;
            this.formatProvider = formatProvider;
        }

        public void ExportDocument(IExportDocument document)
        {
            // ExportCompleted is raised only after the provider's Export has returned.
            formatProvider.Export(document.GetDocument<RadDocument>(), outputStream);
            ExportCompleted?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ExportCompleted;
    }
}
