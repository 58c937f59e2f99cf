/*
 * A CImageButton subtype whose constructors forward unchanged to the matching base constructors;
 * it adds only its own schema, derived from CImageButtonSchema, so styles can target it apart from
 * other image buttons.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Renvenor.Entrapass.Web.UI.Resources;


    public class CImageSecondaryButton : CImageButton
    {
        public CImageSecondaryButton()
        {
        }

        public CImageSecondaryButton(NImage normalImage) : base(normalImage)
        {
        }

        public CImageSecondaryButton(NImage normalImage, string text) : base(normalImage, text)
        {
        }

        public static readonly NSchema CImageSecondaryButttonSchema = NSchema.Create(typeof(CImageSecondaryButton), CImageButton.CImageButtonSchema);
    }
}
