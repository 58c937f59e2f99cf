namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The export document interface
    /// </summary>
    public interface IExportDocument
    {
        /// <summary>
        /// Gets the document in a specific type.
        /// </summary>
        /// <typeparam name="TDocument">The type of the document to get.</typeparam>
        /// <returns>
        /// The <see cref="TDocument"/>
        /// </returns>
        TDocument GetDocument<TDocument>() where TDocument : class;

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        RenvenorExportFormat Format { get; set; }
    }
}
