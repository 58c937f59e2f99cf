/*
 * Estimates how wide and tall a NOV node tree wants to be by walking the tree itself instead of
 * asking the layout engine. GetNodeWidth and GetNodeHeight choose a strategy by node type: the
 * listed panel types go to the private CalculateOriginalDesired methods, and other box elements
 * report their GetMeasure size. Those methods read each child that NotVisibilityCollapsedFilter
 * lets through and call back into GetNodeWidth or GetNodeHeight, so the recursion covers the whole
 * tree. They combine the child results by sum or maximum, depending on the layout type. Apply and
 * RemoveFromParent are small tree helpers used alongside.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Linq;

namespace Renvenor.Entrapass.Web.NOV
{
    public static class NNodeExtensions
    {
        /// <summary>
        /// Runs the action on the node and gives the node back (for settings in an initializer chain).
        /// </summary>
        public static TNode Apply<TNode>(this TNode node, Action<TNode> action) where TNode : NNode
        {
            // The action runs before the return, so its changes are already on the node that the
            // chain receives; a null action throws here.
            action(node);
            return node;
        }

        /// <summary>
        /// Detaches the node from its parent; a null node, a node with no parent, or a node that is
        /// its own parent is left untouched.
        /// </summary>
        public static void RemoveFromParent<TNode>(this TNode node) where TNode : NNode
        {
            if (node != null)
            {
                if (node.ParentNode != null && node != node.ParentNode)
                {
                    // When the node is the parent's only child, clearing all children detaches it
                    // just the same, so the parent's child count decides which call is used.
                    if (node.ParentNode.GetChildrenCount() > 1)
                    {
                        node.ParentNode.RemoveChild(node);
                    }
                    else
                    {
                        node.ParentNode.RemoveAllChildren();
                    }
                }
            }
        }


        /// <summary>
        /// Returns 0 for a null target or for a node that matches none of the cases. addX matters
        /// only in the box element case, where adding X turns the width into the element's right
        /// edge: X 20 with a measured width of 100 gives 120. The panel cases ignore addX.
        /// </summary>
        public static double GetNodeWidth(this NNode target, bool addX = false)
        {
            double nodeWidth = 0;
            switch (target)
            {
                // The panel cases come before NBoxElement, so these containers are measured from
                // their children rather than by GetMeasure.
                case NDirectedLayoutPanel<NStackLayout> _:
                case NLayoutPanel<NDockLayout, NWidget> _:
                case NUserPanel _:
                case NTableFlowPanel _:
                case NWrapFlowPanel _:
                case NSingleVisiblePanel _:
                    nodeWidth = target.CalculateOriginalDesiredWidth();
                    break;
                // Splitters are measured this way only for width; GetNodeHeight has no splitter
                // case.
                case NSplitter _:
                    nodeWidth = target.CalculateOriginalDesiredWidth();
                    break;
                case NBoxElement nBoxElement:
                    var measure = nBoxElement.GetMeasure();
                    nodeWidth = addX ? (nBoxElement.X + measure.Width) : measure.Width;
                    break;
            }

            return nodeWidth;
        }


        /// <summary>
        /// Mirrors GetNodeWidth for height, with addY adding the element's Y offset to give its
        /// bottom edge; null or unmatched nodes give 0.
        /// </summary>
        public static double GetNodeHeight(this NNode target, bool addY = false)
        {
            double nodeHeight = 0;
            switch (target)
            {
                case NDirectedLayoutPanel<NStackLayout> _:
                case NLayoutPanel<NDockLayout, NWidget> _:
                case NUserPanel _:
                case NTableFlowPanel _:
                case NWrapFlowPanel _:
                case NSingleVisiblePanel _:
                    nodeHeight = target.CalculateOriginalDesiredHeight();
                    break;
                case NBoxElement nBoxElement:
                    var measure = nBoxElement.GetMeasure();
                    nodeHeight = addY ? (nBoxElement.Y + measure.Height) : measure.Height;
                    break;
            }

            return nodeHeight;
        }


        /// <summary>
        /// Each branch handles one container type and, where it has a Visibility check, runs only
        /// when that container is not collapsed. The box step at the end runs for any NBoxElement,
        /// so a collapsed panel still ends up with its insets and at least its MinWidth.
        /// </summary>
        private static double CalculateOriginalDesiredWidth(this NNode node)
        {
            double sumWidth = 0;
            if (node is NDirectedLayoutPanel<NStackLayout> stackPanel && stackPanel.Visibility != ENVisibility.Collapsed)
            {
                // Left-to-right and right-to-left stacks place children side by side, so their
                // widths add up; top-down stacks are as wide as their widest child. Example:
                // horizontal children 50, 30 and 20 wide with HorizontalSpacing 5 give 100 + 5 × 2
                // = 110.
                var isHorizontalDirection = stackPanel.Direction == ENHVDirection.LeftToRight || stackPanel.Direction == ENHVDirection.RightToLeft;
                var children = stackPanel.GetChildren(new NotVisibilityCollapsedFilter());

                var childIterator = children.GetIterator();

                while (childIterator.MoveNext())
                {
                    double childWidth = 0;
                    childWidth = GetNodeWidth(childIterator.Current);
                    if (isHorizontalDirection)
                    {
                        sumWidth += childWidth;
                    }
                    else
                    {
                        sumWidth = childWidth > sumWidth ? childWidth : sumWidth;
                    }
                }

                if (isHorizontalDirection)
                {
                    sumWidth += stackPanel.HorizontalSpacing * (children.Count - 1);
                }
            }
            else if (node is NTableFlowPanel nTableFlowPanel && nTableFlowPanel.Visibility != ENVisibility.Collapsed)
            {
                // Only horizontal table flows add up width: children are taken in rows of
                // MaxOrdinal, the widest row is kept, and the last row is compared after the loop.
                // Example: MaxOrdinal 2 and widths 10, 20 and 30 give rows of 30 and 30, so the
                // width is 30 plus HorizontalSpacing for the two gaps between the three children.
                // A vertical table flow leaves the width at 0 here.
                var isHorizontalDirection = nTableFlowPanel.Direction == ENHVDirection.LeftToRight || nTableFlowPanel.Direction == ENHVDirection.RightToLeft;
                var children = nTableFlowPanel.GetChildren(new NotVisibilityCollapsedFilter());

                var childIterator = children.GetIterator();
                var MaxOrdinal = nTableFlowPanel.MaxOrdinal;
                double localWidth = 0;
                int counterHelper = 0;

                while (childIterator.MoveNext())
                {
                    double childWidth = 0;
                    childWidth = GetNodeWidth(childIterator.Current);
                    if (isHorizontalDirection)
                    {
                        if (counterHelper >= MaxOrdinal)
                        {
                            // A new row starts each time the counter reaches a multiple of
                            // MaxOrdinal; the finished row's width is kept if it is the widest so
                            // far.
                            if (((counterHelper % MaxOrdinal) == 0))
                            {
                                sumWidth = sumWidth < localWidth ? localWidth : sumWidth;
                                localWidth = 0;
                            }
                            localWidth += childWidth;
                        }
                        else
                        {
                            localWidth += childWidth;
                        }
                        counterHelper++;
                    }
                }
                sumWidth = sumWidth < localWidth ? localWidth : sumWidth;
                if (isHorizontalDirection)
                {
                    sumWidth += nTableFlowPanel.HorizontalSpacing * (children.Count - 1);
                }
            }
            else if (node is NLayoutPanel<NDockLayout, NWidget> nDockPanel && nDockPanel.Visibility != ENVisibility.Collapsed)
            {
                var children = nDockPanel.GetChildren(new NotVisibilityCollapsedFilter());

                var childIterator = children.GetIterator();

                // Left and right children sit beside the center, so their widths add to the width
                // of the widest center child. Top and bottom children span the panel and only need
                // to fit. Example: left 50, right 30, center 100 and a top child 200 wide give
                // max(180, 200) = 200.
                double sumWidthLeft = 0;
                double sumWidthMiddle = 0;
                double sumWidthRight = 0;
                double sumWidthOthers = 0;


                while (childIterator.MoveNext())
                {
                    double childWidth = 0;
                    var child=childIterator.Current;
                    childWidth = GetNodeWidth(child);

                    var dockArea = NDockLayout.GetDockArea(child);
                    switch (dockArea)
                    {
                        case ENDockArea.Left:
                            sumWidthLeft += childWidth;
                            break;
                        case ENDockArea.Right:
                            sumWidthRight += childWidth;
                            break;
                        case ENDockArea.Center:
                            sumWidthMiddle = childWidth > sumWidthMiddle ? childWidth : sumWidthMiddle;
                            break;
                        case ENDockArea.Top:
                        case ENDockArea.Bottom:
                            sumWidthOthers = childWidth > sumWidthOthers ? childWidth : sumWidthOthers;
                            break;
                    }
                }

                sumWidth += sumWidthLeft;
                sumWidth += sumWidthRight;
                sumWidth += sumWidthMiddle;
                sumWidth = sumWidth > sumWidthOthers ? sumWidth : sumWidthOthers;
            }
            else if (node is NPanel nPanel && !(node is NSingleVisiblePanel) && !(node is NWrapFlowPanel) && nPanel.Visibility != ENVisibility.Collapsed)
            {
                var children = nPanel.GetChildren(new NotVisibilityCollapsedFilter());

                var childIterator = children.GetIterator();

                while (childIterator.MoveNext())
                {
                    double childWidth = 0;
                    childWidth = GetNodeWidth(childIterator.Current,true);
                    sumWidth = childWidth > sumWidth ? childWidth : sumWidth;
                }
            }
            else if (node is NSingleVisiblePanel nSingleVisiblePanel)
            {
                // Only the currently visible element counts; if it is null, GetNodeWidth returns
                // 0.
                sumWidth = GetNodeWidth(nSingleVisiblePanel.VisibleElement);
            }
            else if (node is NWrapFlowPanel)
            {
                // A wrap flow panel adds no width of its own, which leaves just its insets and the
                // MinWidth/MaxWidth clamp.
                sumWidth = 0;
            }
            else if (node is NSplitter nSplitter && nSplitter.Visibility != ENVisibility.Collapsed)
            {
                // A horizontal splitter puts its panes side by side, so their widths add up plus
                // the thumb width; otherwise the wider pane is used.
                var isHorizontal = nSplitter.Orientation == ENHVOrientation.Horizontal;
                if (isHorizontal)
                {
                    sumWidth += GetNodeWidth(nSplitter.Pane1.Content);
                    sumWidth += GetNodeWidth(nSplitter.Pane2.Content);
                }
                else
                {
                    sumWidth += GetNodeWidth(nSplitter.Pane1.Content);
                    var pane2Width = GetNodeWidth(nSplitter.Pane2.Content);
                    sumWidth = pane2Width > sumWidth ? pane2Width : sumWidth;
                }

                if (isHorizontal)
                {
                    sumWidth += nSplitter.Thumb.Width;
                }
            }
            else if (node is NPairBox nPairBox)
            {
                var box1Width = GetNodeWidth(nPairBox.Box1);
                var box2Width = GetNodeWidth(nPairBox.Box2);

                // LeftRight and the two north/south relations take the wider box; RightLeft and
                // any other relation add both boxes plus the Spacing between them.
                var orientation = nPairBox.BoxesRelation;
                switch (orientation)
                {
                    case ENPairBoxRelation.LeftRight:
                    case ENPairBoxRelation.NorthSouth:
                    case ENPairBoxRelation.SouthNorth:
                        sumWidth = Math.Max(box1Width, box2Width);
                        break;
                    case ENPairBoxRelation.RightLeft:
                    default:
                        sumWidth = box1Width + nPairBox.Spacing + box2Width;
                        break;
                }
            }
            if (node is NBoxElement box)
            {
                // Insets are added to the content width and the total is then clamped: content 90
                // with insets 5 and 5 gives 100, which a MinWidth of 120 raises to 120.
                var insets = box.GetInsets();
                sumWidth += insets.Left + insets.Right;
                if (sumWidth < box.MinWidth)
                {
                    sumWidth = box.MinWidth;
                }
                else if (sumWidth > box.MaxWidth)
                {
                    sumWidth = box.MaxWidth;
                }
            }

            return sumWidth;
        }

        /// <summary>
        /// Mirrors CalculateOriginalDesiredWidth along the vertical axis; the same closing step
        /// adds the top and bottom insets and clamps to MinHeight and MaxHeight for any box
        /// element.
        /// </summary>
        private static double CalculateOriginalDesiredHeight(this NNode node)
        {
            double sumHeight = 0;
            if (node is NDirectedLayoutPanel<NStackLayout> stackPanel && stackPanel.Visibility != ENVisibility.Collapsed)
            {
                // Top-to-bottom stacks add the child heights plus VerticalSpacing for each gap;
                // side-by-side stacks are as tall as their tallest child.
                bool isVerticalDirection = stackPanel.Direction == ENHVDirection.TopToBottom || stackPanel.Direction == ENHVDirection.BottomToTop;
                var children = stackPanel.GetChildren(new NotVisibilityCollapsedFilter());

                var childIterator = children.GetIterator();

                while (childIterator.MoveNext())
                {
                    double childHeight = 0;
                    childHeight = GetNodeHeight(childIterator.Current);

                    if (isVerticalDirection)
                    {
                        sumHeight += childHeight;
                    }
                    else
                    {
                        sumHeight = childHeight > sumHeight ? childHeight : sumHeight;
                    }

                }

                if (isVerticalDirection)
                { 
                    sumHeight += stackPanel.VerticalSpacing * (children.Count - 1);
                }
            }
            else if (node is NLayoutPanel<NDockLayout, NWidget> nDockPanel && nDockPanel.Visibility != ENVisibility.Collapsed)
            {
                var children = nDockPanel.GetChildren(new NotVisibilityCollapsedFilter());

                var childIterator = children.GetIterator();

                // Top and bottom children stack above and below the center, so their heights add
                // to the height of the tallest Center child. Left and Right children only need to
                // fit. Example: top 40, bottom 20, center 300 and a left child 400 tall give
                // max(360, 400) = 400.
                double sumHeightTop = 0;
                double sumHeightBottom = 0;
                double sumHeightLeftRight = 0;
                double sumHeightOthers = 0;

                while (childIterator.MoveNext())
                {
                    double childHeight = 0;
                    var current = childIterator.Current;
                        childHeight = GetNodeHeight(current);

                    var dockArea = NDockLayout.GetDockArea(current);
                    switch (dockArea)
                    {
                        case ENDockArea.Top:
                            sumHeightTop += childHeight;
                            break;
                        case ENDockArea.Bottom:
                            sumHeightBottom += childHeight;
                            break;
                        case ENDockArea.Center:
                            sumHeightLeftRight = childHeight > sumHeightLeftRight ? childHeight : sumHeightLeftRight;
                            break;
                        case ENDockArea.Left:
                        case ENDockArea.Right:
                            sumHeightOthers = childHeight > sumHeightOthers ? childHeight : sumHeightOthers;
                            break;
                        default:
                            break;
                    }
                }

                sumHeight += sumHeightTop;
                sumHeight += sumHeightBottom;
                sumHeight += sumHeightLeftRight;
                sumHeight = sumHeight > sumHeightOthers ? sumHeight : sumHeightOthers;
            }
            else if (node is NPanel nPanel && !(node is NSingleVisiblePanel) && !(node is NTableFlowPanel) && !(node is NWrapFlowPanel) && nPanel.Visibility != ENVisibility.Collapsed)
            {
                var children = nPanel.GetChildren(new NotVisibilityCollapsedFilter());

                var childIterator = children.GetIterator();

                while (childIterator.MoveNext())
                {
                    double childHeigth = 0;
                    childHeigth = GetNodeHeight(childIterator.Current, true);
                    sumHeight = childHeigth > sumHeight ? childHeigth : sumHeight;
                }
            }
            else if (node is NSingleVisiblePanel nSingleVisiblePanel)
            {
                sumHeight = GetNodeHeight(nSingleVisiblePanel.VisibleElement);
            }
            else if (node is NTableFlowPanel)
            {
                sumHeight = 0;
            }
            else if (node is NWrapFlowPanel nWrapFlowPanel)
            {
                sumHeight = 0;

                var insets = nWrapFlowPanel.GetInsets();
                var maxWidth = nWrapFlowPanel.Width - insets.Left - insets.Right;
                double widthItem = 0;
                double maxItemHeightPerRow = 0;

                if (nWrapFlowPanel.Visibility != ENVisibility.Collapsed)
                {

                    var children = nWrapFlowPanel.GetChildren(new NotVisibilityCollapsedFilter());

                    var childIterator = children.GetIterator();

                    while (childIterator.MoveNext())
                    {
                        // Every non-collapsed child must be an NBoxElement, or this cast throws
                        // InvalidCastException.
                        var nItem = (NBoxElement)childIterator.Current;
                        double childWidth = nItem.DesiredWidth;
                        double childHeigth = nItem.DesiredHeight;

                        // Item is the first item in its row
                        if (widthItem + childWidth + nWrapFlowPanel.HorizontalSpacing > maxWidth)
                        {
                            // Closes the previous row. Example: available width 100, spacing 10,
                            // and three items 40 wide that are 20, 30 and 25 tall. The first two
                            // fit (40, then 40 + 10 + 40 = 90). The third needs 90 + 40 + 10 =
                            // 140, so it closes a row of height 30, and since sumHeight is still 0
                            // no spacing is added. The final row adds 25, for a total of 55.
                            if (sumHeight > 0)
                                sumHeight += nWrapFlowPanel.VerticalSpacing;

                            sumHeight += maxItemHeightPerRow;
                            widthItem = childWidth;
                            maxItemHeightPerRow = childHeigth;
                        }
                        else
                        {
                            if (widthItem > 0)
                                widthItem += nWrapFlowPanel.HorizontalSpacing;

                            widthItem += childWidth;
                            maxItemHeightPerRow = childHeigth > maxItemHeightPerRow ? childHeigth : maxItemHeightPerRow;
                        }
                    }

                    // The last row is still open when the loop ends, so the height of its tallest
                    // item is added here.
                    sumHeight += maxItemHeightPerRow;
                }
            }
            else if (node is NPairBox nPairBox)
            {
                var box1Height = GetNodeHeight(nPairBox.Box1);
                var box2Height = GetNodeHeight(nPairBox.Box2);

                // North/south relations stack the boxes, so their heights add with Spacing between
                // them; every other relation places the boxes side by side and takes the taller
                // one.
                var orientation = nPairBox.BoxesRelation;
                switch (orientation)
                {
                    case ENPairBoxRelation.NorthSouth:
                    case ENPairBoxRelation.SouthNorth:
                        sumHeight = box1Height + nPairBox.Spacing + box2Height;
                        break;
                    default:
                        sumHeight = Math.Max(box1Height, box2Height);
                        break;
                }
            }

            if (node is NBoxElement box)
            {
                var insets = box.GetInsets();
                sumHeight += insets.Top + insets.Bottom;
                if (sumHeight < box.MinHeight)
                {
                    sumHeight = box.MinHeight;
                }
                else if (sumHeight > box.MaxHeight)
                {
                    sumHeight = box.MaxHeight;
                }
            }

            return sumHeight;
        }
    }
}
