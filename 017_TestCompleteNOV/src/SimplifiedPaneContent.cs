/*
 * Groups the buttons, labels and list boxes of one pane; each getter copies the stored list and
 * leaves out null entries.
 */
using Nevron.Nov.UI;
using System.Collections.Generic;
using System.Linq;

namespace TestComplete.NOV
{
    public class SimplifiedPaneContent
    {
        private List<NButton> buttons;
        private List<NLabel> labels;
        private List<NListBox> listBoxes;

        /// <summary>
        /// Each read builds a new list, so edits to the returned list don't reach the stored one; a
        /// null stored list makes the getter throw.
        /// </summary>
        public List<NButton> Buttons { get => buttons.Where(b => b != null).ToList(); set => buttons = value; }
        public List<NLabel> Labels { get => labels.Where(b => b != null).ToList(); set => labels = value; }
        public List<NListBox> ListBoxes { get => listBoxes.Where(b => b != null).ToList(); set => listBoxes = value; }
    }
}
