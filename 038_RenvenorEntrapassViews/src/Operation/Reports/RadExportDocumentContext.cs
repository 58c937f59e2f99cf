using Telerik.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation.Reports;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// The export context of a report shown in a grid: the builders make the document from the
    /// grid's columns and items.
    /// </summary>
    public class RadExportDocumentContext : IExportDocumentContext
    {
        public RadExportDocumentContext(RadGridView grid)
        {
            Grid = grid;
        }

        public RadGridView Grid { get; private set; }

        public string Title { get; set; }

        public IExportDocumentBuilder DocumentBuilder { get; set; }
    }
}
