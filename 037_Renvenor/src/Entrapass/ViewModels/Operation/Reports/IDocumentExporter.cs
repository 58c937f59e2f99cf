using System;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The document exporter Interface.
    /// </summary>
    public interface IDocumentExporter
    {
        /// <summary>
        /// Export the document.
        /// </summary>
        /// <param name="document">The document to export.</param>
        void ExportDocument(IExportDocument document);

        /// <summary>
        /// Export Completed event.
        /// </summary>
        event EventHandler ExportCompleted;
    }
}
