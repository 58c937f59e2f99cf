/*
 * Wraps a RadDocument behind IExportDocument. GetDocument uses an "as" cast, so it returns null
 * for any type the document does not convert to by reference. Format records what the document is
 * being exported as.
 */
using Telerik.Windows.Documents.Model;
using Renvenor.Entrapass.ViewModels.Operation.Reports;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// A report's document built as a Telerik RadDocument.
    /// </summary>
    public class RadExportDocument : IExportDocument
    {
        private readonly RadDocument document;

        public RadExportDocument(RadDocument document)
        {
            this.document = document;
        }

        public TDocument GetDocument<TDocument>() where TDocument : class
        {
            return document as TDocument;
        }

        public RenvenorExportFormat Format { get; set; }
    }
}
