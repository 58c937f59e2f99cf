/*
 * Button subclass with its own schema, giving styles a separate type to target; it adds no
 * behavior to NButton.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public class CSecondaryButton : NButton
  {
    public static readonly NSchema CSecondaryButtonSchema = NSchema.Create(typeof(CSecondaryButton), NButtonSchema);

    public CSecondaryButton()
    {
    }
    public CSecondaryButton(object content)
      : base(content)
    {
    }
  }
}
