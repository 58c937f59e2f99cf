using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// Mapping between views to camera count.
    /// </summary>
    public static class VideoViewPanelModeToCameraCount
    {
        /// <summary>
        /// Core dictionary for mapping.
        /// </summary>
        public static Dictionary<VideoViewPanelMode, int> Dictionary { get; private set; }

        /// <summary>
        /// Static ctor.
        /// </summary>
        static VideoViewPanelModeToCameraCount()
        {
            // Every count must stay above 0, because GetClosestVideoViewPanelModeToInt uses a
            // Value of 0 to mean no match.
            Dictionary =
                new Dictionary<VideoViewPanelMode, int>
                {
                    {VideoViewPanelMode.View1X1, 1},
                    {VideoViewPanelMode.View2X2, 4},
                    {VideoViewPanelMode.View6Panes, 6},
                    {VideoViewPanelMode.View7Panes, 7},
                    {VideoViewPanelMode.View8Panes, 8},
                    {VideoViewPanelMode.View3X3, 9},
                    {VideoViewPanelMode.View10Panes, 10},
                    {VideoViewPanelMode.View13Panes, 13},
                    {VideoViewPanelMode.View4X4, 16}
                };
        }

        /// <summary>
        /// Gets the smallest panel mode that holds at least the given number of cameras, or the largest mode if none does.
        /// </summary>
        /// <param name="value">Number of cameras.</param>
        /// <returns>The matching panel mode.</returns>
        public static VideoViewPanelMode GetClosestVideoViewPanelModeToInt(int value)
        {
            // Zero cameras gives the one-pane layout, View1X1.
            if(value == 0)  return Dictionary.OrderBy(x => x.Value).First().Key;

            // A negative value matches the first entry, so it yields View1X1.
            var exactMatch = Dictionary.OrderBy(x => x.Value).FirstOrDefault(x => x.Value >= value);

            // When nothing matches, FirstOrDefault returns a default pair whose Value is 0; no
            // entry maps to 0, so a nonzero Value means a layout was found. For example, 5 gives
            // View6Panes and 17 gives View4X4.
            return exactMatch.Value != 0 ? exactMatch.Key : Dictionary.OrderBy(x => x.Value).Last().Key; 

        }
    }
}
