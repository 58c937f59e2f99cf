// Stand-in for the Nevron Open Vision library (Nevron.Nov.Layout): layout objects and their attached
// values. Plain: the layouts hold their settings; the panels' arrange is a simple stack.
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Nevron.Nov.Layout
{
    public abstract class NLayout : NNode
    {
    }

    public abstract class NDirectedLayout : NLayout
    {
    }

    public class NStackLayout : NDirectedLayout
    {
    }

    public class NWrapFlowLayout : NDirectedLayout
    {
    }

    public class NTableFlowLayout : NDirectedLayout
    {
    }

    public class NDockLayout : NLayout
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<NNode, object> areas =
            new System.Runtime.CompilerServices.ConditionalWeakTable<NNode, object>();

        public static void SetDockArea(NNode node, ENDockArea area)
        {
            areas.Remove(node);
            areas.Add(node, area);
        }

        public static ENDockArea GetDockArea(NNode node) => areas.TryGetValue(node, out var area) ? (ENDockArea)area : ENDockArea.Center;
    }
}
