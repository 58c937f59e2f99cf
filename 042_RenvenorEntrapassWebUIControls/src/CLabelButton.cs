/*
 * An NButton subtype that forwards any content object to the base constructor and adds only its
 * own schema, derived from the button schema.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class CLabelButton : NButton
    {
        public CLabelButton()
        {
        }

        public CLabelButton(object content):base(content)
        {
        }

        public static readonly NSchema CLabelButtonSchema = NSchema.Create(typeof(CLabelButton), NButton.NButtonSchema);
    }
}
