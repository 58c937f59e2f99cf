/*
 * A button whose content is an icon label in the 12-point glyphicons font, optionally followed by
 * a text label, laid out in an NPairBox.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CGButton : NButton
    {
        private NPairBox content;
        private NLabel iconLabel;
        private NLabel textLabel;

        public CGButton(FontSymbol icon) : this(icon, string.Empty)
        {
        }

        public CGButton(FontSymbol icon, string text)
        {
            // The FontSymbol is cast to a string and drawn as a glyph in that font.
            iconLabel = new NLabel((string)icon)
            {
                Font = new NFont("glyphicons", 12),
            };
            double spacing = 0;
            // Null or empty text leaves textLabel null and the spacing at 0; otherwise the text
            // follows the icon 3 units apart.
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

        public static readonly NSchema CGButtonSchema = NSchema.Create(typeof(CGButton), NButton.NButtonSchema);
    }
}
