// Stand-in for the Nevron Open Vision library (Nevron.Nov.Layout): layout objects and their attached
// values. Plain: the layouts hold their settings; the panels' arrange is a simple stack.
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Nevron.Nov.Layout
{
    public abstract class NLayout : NNode
    {
        public static readonly NSchema NLayoutSchema = NSchema.Create(typeof(NLayout), NNodeSchema);
    }

    public class NAbsoluteLayout : NLayout
    {
    }

    public abstract class NDirectedLayout : NLayout
    {
        public ENHVDirection Direction { get; set; } = ENHVDirection.TopToBottom;
        public double HorizontalSpacing { get; set; }
        public double VerticalSpacing { get; set; }
    }

    public class NStackLayout : NDirectedLayout
    {
        public ENStackFillMode FillMode { get; set; }
        public ENStackFitMode FitMode { get; set; }
        public ENUniformSize UniformWidths { get; set; }
        public ENUniformSize UniformHeights { get; set; }
    }

    public class NWrapFlowLayout : NDirectedLayout
    {
    }

    public class NTableFlowLayout : NDirectedLayout
    {
        public int MaxOrdinal { get; set; } = 1;
    }

    public class NSingleVisibleLayout : NLayout
    {
    }

    public class NDockLayout : NLayout
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<NNode, object> areas =
            new System.Runtime.CompilerServices.ConditionalWeakTable<NNode, object>();

        public double HorizontalSpacing { get; set; }
        public double VerticalSpacing { get; set; }

        public static void SetDockArea(NNode node, ENDockArea area)
        {
            areas.Remove(node);
            areas.Add(node, area);
        }

        public static ENDockArea GetDockArea(NNode node) => areas.TryGetValue(node, out var area) ? (ENDockArea)area : ENDockArea.Center;
    }
}
