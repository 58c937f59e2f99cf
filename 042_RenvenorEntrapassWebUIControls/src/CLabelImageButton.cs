/*
 * A CImageButton subtype that adds no behaviour: each constructor forwards to the matching base
 * constructor, so the image-only or image-plus-text content comes from CImageButton, and only the
 * schema differs.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class CLabelImageButton : CImageButton
    {
        public CLabelImageButton()
        {
        }

        public CLabelImageButton(NImage normalImage) : base(normalImage)
        {
        }

        public CLabelImageButton(NImage normalImage, string text) : base(normalImage, text)
        {
        }

        public static readonly NSchema CLabelImageButtonSchema = NSchema.Create(typeof(CLabelImageButton), CImageButton.CImageButtonSchema);
    }
}
