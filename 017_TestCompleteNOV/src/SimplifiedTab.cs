/*
 * Pairs a tab title with its two raw splitter panes, the simplified content of each pane, and a
 * flag saying whether the tab is split.
 */
using Nevron.Nov.UI;

namespace TestComplete.NOV
{
    public class SimplifiedTab
    {
        public string Title { get; set; }
        public NSplitterPane Pane1Raw { get; set; }
        public NSplitterPane Pane2Raw { get; set; }
        public SimplifiedPaneContent Pane1Content { get; set; }
        public SimplifiedPaneContent Pane2Content { get; set; }
        public bool IsSplit { get; set; }
    }
}
