/*
 * A second NLabel subtype with no added behaviour, only its own schema derived from the label
 * schema, so styles can address it separately.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CH2Label : NLabel
    {
        public CH2Label()
        {
        }

        public CH2Label(string text) : base(text)
        {
        }

        public static readonly NSchema CH2LabelSchema = NSchema.Create(typeof(CH2Label), NLabel.NLabelSchema);
    }
}
