/*
 * Builds a tab view's content as a dock panel from up to five overridable parts: left and right
 * side bars, header, footer and a required center. Each part is wrapped in a ContentPanelWidget
 * whose busy flag is exposed. The panel is created lazily on the first GetContentWidget call, so
 * overrides, IsScrollable and event subscribers must be in place before then. Missing sides get
 * zero-size placeholders, which keeps the dock children at fixed indexes read by the center's size
 * formulas. Scroll and layout events are forwarded through TabChanged. ScrollToOnLoad stores a
 * start offset or target that is applied once, when the scroll content first changes.
 */
using System;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
    public abstract class TabViewBase : ViewBase
    {
        public delegate void NEventHandler<NEventArgs>(NEventArgs args);

        private readonly Lazy<NWidget> contentWidget;
        private readonly Lazy<ContextMenus> contextMenus;
        private CScrollContent scrollContent;
        private CScrollContent topScrollContent;
        private NWidget scrollToTarget;

        public bool IsScrollable { get; set; } = true;
        /// <summary>
        /// Takes priority over scrollToTarget when both are set.
        /// </summary>
        private double? yStartPosition;

        protected TabViewBase(string analyticViewName) : base(analyticViewName)
        {
            // CreateContentWidget runs only when ContentWidget.Value is first read.
            ContentWidget = new Lazy<NWidget>(CreateContentWidget);
            ViewContextMenus = new Lazy<ContextMenus>();
        }

        protected Lazy<NWidget> ContentWidget { get; set; }
        protected Lazy<ContextMenus> ViewContextMenus { get; set; }
        private ContentPanelWidget leftWidget;
        private ContentPanelWidget rightWidget;
        private ContentPanelWidget topWidget;
        private ContentPanelWidget bottomWidget;
        private ContentPanelWidget centerWidget;

        /// <summary>
        /// Each busy flag reaches its wrapper directly, so it works only when the matching part was
        /// supplied and the content has been built.
        /// </summary>
        public bool IsLeftBusy
        {
            get { return leftWidget.IsBusy; }
            set { leftWidget.IsBusy = value; }
        }
        public bool IsRightBusy
        {
            get { return rightWidget.IsBusy; }
            set { rightWidget.IsBusy = value; }
        }

        public bool IsTopBusy
        {
            get { return topWidget.IsBusy; }
            set { topWidget.IsBusy = value; }
        }

        public bool IsBottomBusy
        {
            get { return bottomWidget.IsBusy; }
            set { bottomWidget.IsBusy = value; }
        }

        public bool IsCenterBusy
        {
            get { return centerWidget.IsBusy; }
            set { centerWidget.IsBusy = value; }
        }

        public event Function<NValueChangeEventArgs> VScrollPositionChanged;
        public event NEventHandler<NEventArgs> TabChanged;
        event EventHandler LayoutUpdated;

        /// <summary>
        /// Valid only when IsScrollable was true at build time, since scrollContent is otherwise
        /// never created.
        /// </summary>
        public double VScrollValue
        {
            get => scrollContent.VScrollBar.Value;
            set => scrollContent.VScrollBar.Value = value;
        }

        public bool HasVScroll => scrollContent.VScrollBar.IsVisible();

        protected CScrollContent CreateScrollContent(NWidget content)
        {
            if (content == null)
            {
                return null;
            }

            // All four sides are transparent, and the thickness below is zero, so no border is
            // drawn.
            var border = new NBorder
            {
                LeftSide = new NBorderSide { Fill = new NColorFill(NColor.Transparent), },
                RightSide = new NBorderSide { Fill = new NColorFill(NColor.Transparent), },
                TopSide = new NBorderSide { Fill = new NColorFill(NColor.Transparent), },
                BottomSide = new NBorderSide { Fill = new NColorFill(NColor.Transparent), }
            };
            var scrollContent = new CScrollContent
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top,
                HScrollMode = ENScrollMode.WhenNeeded,
                VScrollMode = ENScrollMode.WhenNeeded,
                Content = content,
                Border = border,
                BorderThickness = NMargins.Zero,
                Margins = NMargins.Zero,
                Padding = NMargins.Zero
            };

            return scrollContent;
        }

        protected CScrollContent CreateHorizontalScrollContent(NWidget content)
        {
            var scrollContent = CreateScrollContent(content);
            scrollContent.VScrollMode = ENScrollMode.Never;
            // Vertical scrolling is off and the height follows the content. When the content is
            // wider than the viewport, room for the horizontal bar is added: desired height 40
            // with a 17-pixel bar gives 56.99, otherwise 40.
            scrollContent.SetFx(NBoxElement.PreferredHeightProperty, "IF(Content.Width > Width, Content.DesiredHeight + HScrollBar.Height - 0.01, Content.DesiredHeight)");

            return scrollContent;
        }

        NWidget CreateContentWidget()
        {
            var panel = new NDockPanel { HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Fill };

            // Adding left, right, top and bottom in this order, with placeholders, keeps them at
            // panel indexes 0 to 3, which the center formulas below read.
            var left = GetLeftSideBarWidget();
            if (left != null)
            {
                leftWidget = new ContentPanelWidget(left);
                panel.Add(leftWidget, ENDockArea.Left);
            }
            else
            {
                panel.Add(new NWidget { PreferredWidth = 0 }, ENDockArea.Left);
            }

            var right = GetRightSideBarWidget();
            if (right != null)
            {
                rightWidget = new ContentPanelWidget(right);
                panel.Add(rightWidget, ENDockArea.Right);
            }
            else
            {
                panel.Add(new NWidget { PreferredWidth = 0 }, ENDockArea.Right);
            }

            var header = GetTopWidget();
            if (header != null)
            {
                // The header is detached from any previous parent before being wrapped. It gets
                // the "Header" user class and horizontal scrolling.
                header.RemoveFromParent();
                header.AddUserClass("Header");
                topScrollContent = CreateHorizontalScrollContent(header);
                topWidget = new ContentPanelWidget(topScrollContent);
                panel.Add(topWidget, ENDockArea.Top);
            }
            else
            {
                panel.Add(new NWidget { PreferredHeight = 0 }, ENDockArea.Top);
            }

            var footer = GetBottomWidget();
            if (footer != null)
            {
                footer.RemoveFromParent();
                bottomWidget = new ContentPanelWidget(footer);
                panel.Add(bottomWidget, ENDockArea.Bottom);
            }
            else
            {
                // The footer placeholder is capped with MaxHeight, whereas the other placeholders
                // use a preferred size of zero.
                panel.Add(new NWidget { MaxHeight = 0 }, ENDockArea.Bottom);
            }

            // The center is mandatory; it is used without a null check.
            var content = GetCenterWidget();
            content.RemoveFromParent();

            if (IsScrollable)
            {
                scrollContent = CreateScrollContent(content);
                // This check happens once, at build time, so VScrollPositionChanged subscribers
                // added later are never forwarded.
                if (VScrollPositionChanged != null)
                {
                    scrollContent.VScrollBar.ValueChanged += e =>
                    {
                        VScrollPositionChanged?.Invoke(e);
                    };
                }

                // The center fills what the side bars leave: with a 1000-wide panel, a 200-wide
                // left bar and a 150-wide right bar, the width is 650. The height is computed the
                // same way from the top and bottom heights.
                scrollContent.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.$Parent.Width - $Parent.$Parent.0.Width - $Parent.$Parent.1.Width");
                scrollContent.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.$Parent.Height - $Parent.$Parent.2.Height - $Parent.$Parent.3.Height");

                scrollContent.HScrollBar.ValueChanged += ScrollContentScroll_ValueChanged;
                scrollContent.VScrollBar.ValueChanged += ScrollContentScroll_ValueChanged;

                // Stays subscribed until a start offset or target is available, then removes
                // itself.
                scrollContent.Changed += ScrollToYPositionOnLoad;

                centerWidget = new ContentPanelWidget(scrollContent);
                panel.Add(centerWidget, ENDockArea.Center);
                // Registers a layout-pass width update for the center scroll content.
                AllowHorizontalStretchButNoShrink(scrollContent);
            }
            else
            {
                centerWidget = new ContentPanelWidget(content);
                panel.Add(centerWidget, ENDockArea.Center);
            }

            if (topScrollContent != null)
            {
                topScrollContent.ApplyMouseWheelOnHorizontalAxis();
                AllowHorizontalStretchButNoShrink(topScrollContent);
            }

            return panel;
        }

        /// <summary>
        /// Width updates from the stretch handlers run before TabChanged is raised, with null
        /// arguments.
        /// </summary>
        protected override void OnLayoutUpdated()
        {
            LayoutUpdated?.Invoke(this, null);
            TabChanged?.Invoke(null);
        }

        protected void ScrollContentScroll_ValueChanged(NValueChangeEventArgs args)
        {
            TabChanged?.Invoke(args);
        }

        /// <summary>
        /// Each call adds one more handler to the private LayoutUpdated event. Every later layout
        /// pass then recomputes that scroll content's width, using the override expression when one
        /// is given.
        /// </summary>
        protected void AllowHorizontalStretchButNoShrink(CScrollContent scrollContent, string overrideUpdateExpression = null)
        {
            AttachToLayoutUpdate = true;
            LayoutUpdated += delegate
            {
                scrollContent.UpdateScrollContentWidth(overrideUpdateExpression);
            };
        }

        void ScrollContent_Changed(NEventArgs arg)
        {
            TabChanged?.Invoke(arg);
        }

        public virtual NWidget GetRightSideBarWidget()
        {
            return null;
        }

        protected override NWidget GetContentWidget()
        {
            return ContentWidget.Value;
        }

        #region Context Menu
        public ContextMenus GetContextMenus()
        {
            return ViewContextMenus.Value;
        }
        #endregion
        
        public abstract NWidget GetCenterWidget();

        public virtual NWidget GetTopWidget()
        {
            return null;
        }

        public virtual NWidget GetBottomWidget()
        {
            return null;
        }

        public virtual NWidget GetLeftSideBarWidget()
        {
            return null;
        }

        /// <summary>
        /// Zero means fit the parent on that axis and turn its scrolling off. A nonzero size is
        /// fixed and scrolls when needed; for example, width 800 scrolls horizontally once the
        /// viewport is narrower. Nothing happens without a scroll content.
        /// </summary>
        protected void ForceContentSize(double width = 0, double height = 0)
        {
            if (scrollContent != null)
            {
                if (width == 0)
                {
                    scrollContent.Content.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width");
                    scrollContent.HScrollMode = ENScrollMode.Never;
                }
                else
                {
                    scrollContent.Content.SetFx(NBoxElement.PreferredWidthProperty, width.ToStringInvariant() ?? "");
                    scrollContent.HScrollMode = ENScrollMode.WhenNeeded;
                }

                if (height == 0)
                {
                    scrollContent.Content.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.Height");
                    scrollContent.VScrollMode = ENScrollMode.Never;
                }
                else
                {
                    scrollContent.Content.SetFx(NBoxElement.PreferredHeightProperty, height.ToStringInvariant() ?? "");
                    scrollContent.VScrollMode = ENScrollMode.WhenNeeded;
                }
            }
        }

        void ScrollToYPositionOnLoad(NEventArgs args)
        {
            // Only the first Changed after a start position is known scrolls, so later content
            // changes keep the user's scroll position.
            if (yStartPosition.HasValue)
            {
                scrollContent.Changed -= ScrollToYPositionOnLoad;
                VScrollTo(yStartPosition.Value);
            }
            else
            {
                if (scrollToTarget != null)
                {
                    scrollContent.Changed -= ScrollToYPositionOnLoad;
                    // The target widget's Y offset is used as the scroll destination.
                    VScrollTo(scrollToTarget.Y);
                }
            }
        }

        public void ScrollToOnLoad(NWidget widget)
        {
            scrollToTarget = widget;
        }

        public void ScrollToOnLoad(double y)
        {
            yStartPosition = y;
        }
        public void VScrollTo(double y)
        {
            if (IsScrollable)
            {
                // The pixel distance is converted into small steps: target 300, current 100 and a
                // small change of 20 give 10 steps south. A negative distance scrolls north by the
                // same count.
                var change = scrollContent.SmallVScrollChange;
                var currentYPosition = scrollContent.VScrollBar.Value;
                var diff = y - currentYPosition;
                if (diff > 0)
                {
                    scrollContent?.ScrollInDirection(ENCompassDirection.South, diff / change);
                }
                else
                {
                    scrollContent?.ScrollInDirection(ENCompassDirection.North, diff * -1 / change);
                }
            }
        }
    }
}
