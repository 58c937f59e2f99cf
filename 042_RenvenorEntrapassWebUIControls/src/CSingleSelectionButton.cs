/*
 * Toggle button type used as the item of CSingleSelectionButtonGroup; it only adds a schema of its
 * own on top of NToggleButtonBase.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public class CSingleSelectionButton : NToggleButtonBase
  {
    public static readonly NSchema CSingleSelectionButtonSchema = NSchema.Create(typeof(CSingleSelectionButton), NToggleButtonBaseSchema);

    public CSingleSelectionButton()
    {
    }
    public CSingleSelectionButton(object content)
      : base(content)
    {
    }
  }
}
