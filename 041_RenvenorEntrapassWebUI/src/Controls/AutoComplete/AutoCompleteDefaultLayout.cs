using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.AutoComplete
{
    /// <summary>
    /// Creates a widget that displayed in one list item of auto complete box suggestion list.
    /// This is an example for user defined layout.
    /// </summary>
    public class AutoCompleteDefaultLayout : NWidgetFactory<AutoCompleteSuggestionsModel>
    {
        /// <summary>
        /// Builds the list item from the name and the optional image of the suggestion.
        /// </summary>
        /// <param name="suggestion">This parameter is of type AutoCompleteSuggestionsModel</param>
        /// <returns>Widget with its specific structure of controls.</returns>
        public override NWidget CreateWidget(AutoCompleteSuggestionsModel suggestion)
        {
            // The layout for this view is the text of the suggestion.
            NStackPanel MainPanel = new NStackPanel();
            
            // Name is shown as given; a null suggestion throws here.
            NLabel suggestionLabel = new NLabel
            {
                Text = suggestion.Name,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            // With no image the pair box gets null as its first part and shows just the label.
            NImageBox suggestionImage = null;
            if (suggestion.Image != null)
            {
                suggestionImage = new NImageBox
                {
                   Image = (NImage)NSystem.SafeDeepClone(suggestion.Image),
                    VerticalPlacement = ENVerticalPlacement.Center,
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                };
            }
            NPairBox suggestionPair = new NPairBox(suggestionImage, suggestionLabel);
            MainPanel.Add(suggestionPair);
            return MainPanel;
        }
    }
}
