/*
 * A label for error summaries that starts collapsed and wraps long text; its schema is created
 * once in the static constructor, derived from the label schema.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CErrorSummaryLabel : NLabel
    {
        static CErrorSummaryLabel()
        {
            ErrorSummaryLabelSchema = NSchema.Create(typeof(CErrorSummaryLabel), NLabel.NLabelSchema);
        }

        public CErrorSummaryLabel()
        {
            // Both constructors collapse the label, so it takes no layout space until a caller
            // sets Visibility.
            this.Visibility = ENVisibility.Collapsed;
            this.TextWrapMode = ENTextWrapMode.WrapIfTooLong;
        }

        public CErrorSummaryLabel(string text): base(text)
        {
            this.Visibility = ENVisibility.Collapsed;
            this.TextWrapMode = ENTextWrapMode.WrapIfTooLong;
        }

        public static readonly NSchema ErrorSummaryLabelSchema; 
    }
}
