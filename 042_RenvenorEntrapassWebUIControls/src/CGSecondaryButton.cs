/*
 * Builds the same glyphicons icon plus optional text layout as CGButton, but derived from
 * CSecondaryButton, with its schema derived from that button's schema.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CGSecondaryButton : CSecondaryButton
    {
        private NPairBox content;
        private NLabel iconLabel;
        private NLabel textLabel;

        public CGSecondaryButton(FontSymbol icon) : this(icon, string.Empty)
        {
        }

        public CGSecondaryButton(FontSymbol icon, string text)
        {
            // The icon is the FontSymbol cast to a string, drawn in 12-point glyphicons.
            iconLabel = new NLabel((string)icon)
            {
                Font = new NFont("glyphicons", 12),
            };

            double spacing = 0;
            // Only non-empty text creates textLabel and sets a 3-unit gap; otherwise the pair box
            // gets a null second box and no gap.
            if (!string.IsNullOrEmpty(text))
            {
                spacing = 3;
                textLabel = new NLabel(text);
            }
            content = new NPairBox(iconLabel, textLabel)
            {
                BoxesRelation = ENPairBoxRelation.FirstWidthAndSecondHeightRelative,
                Spacing = spacing,
            };
            Content = content;
        }

        public static readonly NSchema CGSecondaryButtonSchema = NSchema.Create(typeof(CGSecondaryButton), CSecondaryButton.CSecondaryButtonSchema);
    }
}
