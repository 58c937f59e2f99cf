/*
 * Abstract base scroll content whose two constructors both subscribe the virtual wheel hook, so a
 * derived class reacts to wheel events by overriding CScrollContent_MouseWheel; the base hook does
 * nothing.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public abstract class CScrollContentBase : NScrollContent
  {
    public static readonly NSchema CScrollContentBaseSchema = NSchema.Create(typeof(CScrollContentBase), NScrollContentSchema);

    public CScrollContentBase()
    {
      MouseWheel += CScrollContent_MouseWheel;
    }
    public CScrollContentBase(object content)
      : base(content)
    {
      MouseWheel += CScrollContent_MouseWheel;
    }

    protected virtual void CScrollContent_MouseWheel(NMouseWheelEventArgs arg)
    {
    }
  }
}
