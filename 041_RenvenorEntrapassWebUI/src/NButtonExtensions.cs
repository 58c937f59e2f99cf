using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// Nevron Button extension
    /// </summary>
    public static class NButtonExtensions
    {
        /// <summary>
        /// Add a <paramref name="symbol"/> as button content. 
        /// If the button has its own <paramref name="button"/>.<see cref="NContentHolder.Content"/>, it will be added next to the symbol.
        /// </summary>
        public static NButton MakeFontSymbolButton(this NButton button, FontSymbol symbol, NColor color = default)
        {
            var contentPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                VerticalPlacement = ENVerticalPlacement.Center,
                HorizontalSpacing = 2,
            };

            // The symbol is always added first, so it sits to the left of any existing content.
            contentPanel.Add(new NLabel(symbol).FontSymbol(size: 14, textColor: color));

            if (button.Content is { } content)
            {
                // Detach the existing content first, because an element can have only one parent
                // and adding it to the panel while still attached to the button would fail.
                content.RemoveFromParent();
                contentPanel.Add(content);
            }

            // Replacing the content wraps the symbol and the old content in one horizontal panel;
            // calling this twice nests the previous panel beside a second symbol.
            button.Content = contentPanel;

            return button;
        }

        /// <summary>
        /// Add a 'Clear Filter' button Font Icon
        /// </summary>
        public static NButton MakeClearButton(this NButton button)
        {
            return MakeFontSymbolButton(button, FontSymbol.Erase);
        }
    }
}
