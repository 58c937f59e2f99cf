/*
 * An NLabel that sets its font to 12-point glyphicons in both constructors, so its text renders as
 * glyphs, with its own schema derived from the label schema.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CGLabel : NLabel
    {
        public CGLabel()
        {
            this.Font = new NFont("glyphicons", 12);
        }

        public CGLabel(string text) : base(text)
        {
            this.Font = new NFont("glyphicons", 12);
        }

        public static readonly NSchema CGLabelSchema = NSchema.Create(typeof(CGLabel), NLabel.NLabelSchema);
    }
}
