using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    /// <summary>
    /// Body section; a null SelectionMode is what the table sets by default.
    /// </summary>
    public class CTableBody : CTableSection
    {
        public static readonly NSchema CTableBodySchema = NSchema.Create(typeof(CTableBody), CTableSectionSchema);

        public ENSelectionMode? SelectionMode { get; set; }
    }
}
