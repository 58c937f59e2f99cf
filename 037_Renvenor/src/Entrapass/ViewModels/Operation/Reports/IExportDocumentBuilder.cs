namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The export document builder interface.
    /// </summary>
    public interface IExportDocumentBuilder
    {
        /// <summary>
        /// Builds the document.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The <see cref="IExportDocument"/>.</returns>
        IExportDocument BuildDocument(IExportDocumentContext context);
    }
}
