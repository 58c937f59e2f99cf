/*
 * A plain NLabel subtype with its own schema, derived from the label schema; the FS buttons use it
 * for their icon label.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CFSLabel : NLabel
    {
        public CFSLabel()
        {
        }

        public CFSLabel(string text) : base(text)
        {
        }

        public static readonly NSchema CFSLabelSchema = NSchema.Create(typeof(CFSLabel), NLabel.NLabelSchema);
    }
}
