/*
 * Button type that adds no behavior to CLabelImageButton: each constructor forwards its arguments
 * to the base, and the type gets its own schema derived from CLabelImageButtonSchema.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CLabelSecondaryImageButton : CLabelImageButton
    {
        public CLabelSecondaryImageButton()
        {
        }

        public CLabelSecondaryImageButton(NImage normalImage)
            : base(normalImage)
        {
        }

        public CLabelSecondaryImageButton(NImage normalImage, string text)
            : base(normalImage, text)
        {
        }

        /// <summary>
        /// Built from the base schema, so every property the base registers also applies to this
        /// type.
        /// </summary>
        public static readonly NSchema CLabelSecondaryImageButtonSchema = NSchema.Create(
                typeof(CLabelSecondaryImageButton), CLabelImageButtonSchema);
    }
}
