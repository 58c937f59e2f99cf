/*
 * An NLabel subtype that adds nothing but a schema of its own, derived from the label schema,
 * giving styles a separate type to target.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CH3Label : NLabel
    {
        public CH3Label()
        {
        }

        public CH3Label(string text) : base(text)
        {
        }

        public static readonly NSchema CH3LabelSchema = NSchema.Create(typeof(CH3Label), NLabel.NLabelSchema);
    }
}
