/*
 * A button whose content pairs an icon label, a CFSLabel built from a FontSymbol, with an optional
 * text label inside an NPairBox.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.UI;

    public class CFSButton : NButton
    {
        private NPairBox content;
        private CFSLabel iconLabel;
        private NLabel textLabel;

        public CFSButton(FontSymbol icon) : this(icon, string.Empty)
        {
        }

        public CFSButton(FontSymbol icon, string text)
        {
            iconLabel = new CFSLabel((string)icon);
            double spacing = 0;
            // With null or empty text, no text label is made: textLabel stays null, is passed to
            // the pair box as is, and spacing stays 0. Otherwise the text sits 3 units after the
            // icon.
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

        /// <summary>
        /// Reads and replaces the icon label's text, so the icon can change after construction.
        /// </summary>
        public string IconValue
        {
            get { return iconLabel.Text; }
            set { iconLabel.Text = value; }
        }

        public static readonly NSchema CFSButtonSchema = NSchema.Create(typeof(CFSButton), NButton.NButtonSchema);
    }
}
