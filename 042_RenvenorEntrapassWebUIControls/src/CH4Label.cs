/*
 * An NLabel subtype with no extra behaviour; it registers its own schema, derived from the label
 * schema, as a distinct type for styling.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{

    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CH4Label : NLabel
    {
        public CH4Label()
        {
        }

        public CH4Label(string text) : base(text)
        {
        }

        public static readonly NSchema CH4LabelSchema = NSchema.Create(typeof(CH4Label), NLabel.NLabelSchema);
    }
}
