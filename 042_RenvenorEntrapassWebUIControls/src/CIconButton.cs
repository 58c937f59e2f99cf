/*
 * An NButton subtype that passes any content object to the base constructor and registers its own
 * schema, derived from the button schema.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.UI;

    public class CIconButton : NButton
    {
        public CIconButton()
        {
        }

        public CIconButton(object text) : base(text)
        {
        }

        public static readonly NSchema CIconButtonSchema = NSchema.Create(typeof(CIconButton), NButton.NButtonSchema);
    }
}
