/*
 * An NLabel subtype with no added behaviour; its own schema, derived from the label schema, gives
 * it a distinct type that styles can target.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{

    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CH1Label : NLabel
    {
        public CH1Label()
        {
        }

        public CH1Label(string text) : base(text)
        {
        }

        public static readonly NSchema CH1LabelSchema = NSchema.Create(typeof(CH1Label), NLabel.NLabelSchema);
    }
}
