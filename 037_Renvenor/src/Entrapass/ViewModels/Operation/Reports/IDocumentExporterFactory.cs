using System.IO;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The document exporter factory interface.
    /// </summary>
    public interface IDocumentExporterFactory
    {
        /// <summary>
        /// Creates the document exporter.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="outputStream">The output stream.</param>
        /// <returns>
        /// The <see cref="IDocumentExporter"/> that can export the document to the desired format in the output stream specified.
        /// </returns>
        IDocumentExporter CreateDocumentExporter(RenvenorExportFormat format, Stream outputStream = null);
    }
}
