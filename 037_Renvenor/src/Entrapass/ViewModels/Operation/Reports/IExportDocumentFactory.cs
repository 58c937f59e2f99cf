namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The export document factory interface to wrap a document.
    /// </summary>
    /// <typeparam name="TDocument">The type of the document to wrap (and export in the end).</typeparam>
    public interface IExportDocumentFactory<in TDocument> where TDocument : class
    {
        /// <summary>
        /// Creates the export document.
        /// </summary>
        /// <param name="document">The source document to base the export document upon.</param>
        /// <returns>
        /// The <see cref="IExportDocument"/> containing the document.
        /// </returns>
        IExportDocument CreateExportDocument(TDocument document);
    }
}
