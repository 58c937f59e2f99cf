/*
 * Builds a multiline comment box on CTextBox, with its own derived schema, that accepts Enter and
 * Tab as input.
 */
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CCommentTextBox : CTextBox
    {
        public static readonly NSchema CCommentTextBoxSchema;
        public const int MaxCommentLength = 10000;

        static CCommentTextBox()
        {
            CCommentTextBoxSchema = NSchema.Create(typeof(CCommentTextBox), CTextBox.CTextBoxSchema);
        }

        public CCommentTextBox()
        {
            Multiline = true;
            AcceptsEnter = true;
            AcceptsTab = true;
            // The instance limit is 240 characters, set directly here.
            MaxLength = 240;
        }
    }
}
