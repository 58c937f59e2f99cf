namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// What a report's view hands to the export commands: the report's title and the builder that
    /// makes the document from what the view shows.
    /// </summary>
    public interface IExportDocumentContext
    {
        /// <summary>
        /// Gets or sets the report's title.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets the builder of the report's document.
        /// </summary>
        IExportDocumentBuilder DocumentBuilder { get; }
    }
}
