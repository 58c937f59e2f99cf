/*
 * An NLabel subtype that only forwards to NLabel's constructors and registers its own schema
 * derived from the label schema, as a distinct styling type.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CH5Label : NLabel
    {
        public CH5Label()
        {
        }

        public CH5Label(string text) : base(text)
        {
        }

        public static readonly NSchema CH5LabelSchema = NSchema.Create(typeof(CH5Label), NLabel.NLabelSchema);
    }
}
