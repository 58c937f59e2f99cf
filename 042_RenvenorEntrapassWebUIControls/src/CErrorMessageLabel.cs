/*
 * A label for error text that starts collapsed and wraps at word boundaries, whichever constructor
 * is used. It stays hidden until its Visibility is changed, and it registers its own schema
 * derived from the label schema.
 */
using Nevron.Nov;
using Nevron.Nov.Presentation;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CErrorMessageLabel : NLabel
    {
        static CErrorMessageLabel()
        {
            CErrorMessageLabelSchema = NSchema.Create(typeof(CErrorMessageLabel), NLabel.NLabelSchema);
        }

        public CErrorMessageLabel()
        {
            this.Visibility = ENVisibility.Collapsed;
            this.TextWrapMode = ENTextWrapMode.WordWrap;
        }

        public CErrorMessageLabel(string text) : base(text)
        {
            this.Visibility = ENVisibility.Collapsed;
            this.TextWrapMode = ENTextWrapMode.WordWrap;
        }

        public static readonly NSchema CErrorMessageLabelSchema;
    }
}
