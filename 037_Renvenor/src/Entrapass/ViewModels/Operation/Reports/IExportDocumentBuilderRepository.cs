namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The export document builder repository interface.
    /// </summary>
    public interface IExportDocumentBuilderRepository
    {
        /// <summary>
        /// Gets the export document builder.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns>
        /// The <see cref="IExportDocumentBuilder"/> corresponding to the format.
        /// </returns>
        IExportDocumentBuilder GetExportDocumentBuilder(RenvenorExportFormat format);
    }
}
