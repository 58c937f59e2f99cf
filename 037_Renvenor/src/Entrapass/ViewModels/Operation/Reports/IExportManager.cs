namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The export manager interface: prints or exports a report's document to a file the user chooses.
    /// </summary>
    public interface IExportManager
    {
        void PrintGridView(IExportDocumentContext context);

        void ExportPDF(IExportDocumentContext context);

        void ExportToExcel(IExportDocumentContext context);

        void ExportToCsv(IExportDocumentContext context);
    }
}
