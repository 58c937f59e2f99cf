/*
 * A plain class holding only an empty constructor, with no state or behaviour.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class CFadePanel
    {
        public CFadePanel()
        {
        }
    }
}
