/*
 * Expandable section header whose constructor collapses the symbol box, hiding the expand
 * indicator while keeping a schema of its own for styling.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public class CSectionHeader : NExpandableSectionHeader
  {
    public static readonly NSchema CSectionHeaderSchema = NSchema.Create(typeof(CSectionHeader), NExpandableSectionHeaderSchema);

    public CSectionHeader()
    {
      SymbolBox.Visibility = ENVisibility.Collapsed;
    }
  }
}
