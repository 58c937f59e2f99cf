/*
 * An NLabel subtype that adds only its own schema, derived from the label schema; both
 * constructors defer to NLabel.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.UI;

    public class CFieldLabel : NLabel
    {
        public CFieldLabel()
        {
        }

        public CFieldLabel(string text): base(text)
        {
        }

        public static readonly NSchema CFieldLabelSchema = NSchema.Create(typeof(CFieldLabel), NLabel.NLabelSchema);
    }
}
