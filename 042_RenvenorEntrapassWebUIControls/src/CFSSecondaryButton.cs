/*
 * Builds the same icon plus optional text layout as CFSButton, but on top of CSecondaryButton,
 * with its schema derived from that button's schema.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.UI;

    public class CFSSecondaryButton : CSecondaryButton
    {
        private NPairBox content;
        private NLabel iconLabel;
        private NLabel textLabel;

        public CFSSecondaryButton(FontSymbol icon) : this(icon, string.Empty)
        {
        }

        public CFSSecondaryButton(FontSymbol icon, string text)
        {
            iconLabel = new CFSLabel((string)icon);
            double spacing = 0;
            // Null or empty text leaves textLabel null and the spacing at 0; any other text adds a
            // label 3 units after the icon.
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

        public static readonly NSchema CFSSecondaryButtonSchema = NSchema.Create(typeof(CFSSecondaryButton), CSecondaryButton.CSecondaryButtonSchema);
    }
}
