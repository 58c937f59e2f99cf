// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): panels and content holders. Children are
// real child nodes (Add/Insert/Remove); measuring sums the children along the stacking direction.
using System;
using System.Collections;
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;

namespace Nevron.Nov.UI
{
    /// <summary>A widget with child widgets.</summary>
    public class NPanel : NCompositeWidget<NWidget>
    {
        public static readonly NSchema NPanelSchema = NSchema.Create(typeof(NPanel), NCompositeWidgetSchema);

        public NPanel Children => this;

        public void Add(NWidget[] widgets)
        {
            foreach (var widget in widgets) Add(widget);
        }

        protected override NSize MeasureContent(bool defaultMeasure)
        {
            double width = 0, height = 0;
            foreach (var child in this)
            {
                var size = child.GetMeasure();
                width = Math.Max(width, child.X + size.Width);
                height = Math.Max(height, child.Y + size.Height);
            }
            return new NSize(width, height);
        }
    }

    /// <summary>A panel whose children are placed by a layout object.</summary>
    public class NLayoutPanel<TLayout, TChild> : NPanel where TLayout : NLayout, new() where TChild : NWidget
    {
        public static readonly NSchema NLayoutPanelSchema = NSchema.Create(typeof(NLayoutPanel<TLayout, TChild>), NPanelSchema);
        public static readonly NProperty HorizontalSpacingProperty = NLayoutPanelSchema.AddSlot("HorizontalSpacing", typeof(double), 0.0);
        public static readonly NProperty VerticalSpacingProperty = NLayoutPanelSchema.AddSlot("VerticalSpacing", typeof(double), 0.0);

        public NLayoutPanel()
        {
            Layout = CreateLayout();
        }

        protected virtual TLayout CreateLayout() => new TLayout();

        public TLayout Layout { get; set; }

        public double HorizontalSpacing { get => (double)GetValue(HorizontalSpacingProperty); set => SetValue(HorizontalSpacingProperty, value); }
        public double VerticalSpacing { get => (double)GetValue(VerticalSpacingProperty); set => SetValue(VerticalSpacingProperty, value); }

        public new TChild this[int index] => (TChild)GetChildAt(index);

        public void Add(TChild child) => base.Add(child);
    }

    /// <summary>A layout panel that stacks its children in a direction with spacing.</summary>
    public class NDirectedLayoutPanel<TLayout> : NLayoutPanel<TLayout, NWidget> where TLayout : NDirectedLayout, new()
    {
        public static readonly NSchema NDirectedLayoutPanelSchema = NSchema.Create(typeof(NDirectedLayoutPanel<TLayout>), NLayoutPanelSchema);
        public static readonly NProperty DirectionProperty = NDirectedLayoutPanelSchema.AddSlot("Direction", typeof(ENHVDirection), ENHVDirection.TopToBottom);

        public ENHVDirection Direction { get => (ENHVDirection)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }
        public bool IsHorizontal => Direction == ENHVDirection.LeftToRight || Direction == ENHVDirection.RightToLeft;

        /// <summary>
        /// Measures every visible child from its own measure and margins, plus spacing between
        /// children, without asking Layout, and ignores the uniform-size, fill and fit settings of
        /// derived panels; in Nevron the panel's layout object does this measuring.
        /// </summary>
        protected override NSize MeasureContent(bool defaultMeasure)
        {
            double width = 0, height = 0;
            int count = 0;
            foreach (var child in this)
            {
                if (child.Visibility == ENVisibility.Collapsed) continue;
                var size = child.GetMeasure();
                var margins = child.Margins;
                if (IsHorizontal)
                {
                    width += size.Width + margins.Horizontal;
                    height = Math.Max(height, size.Height + margins.Vertical);
                }
                else
                {
                    width = Math.Max(width, size.Width + margins.Horizontal);
                    height += size.Height + margins.Vertical;
                }
                count++;
            }
            if (count > 1)
            {
                if (IsHorizontal) width += HorizontalSpacing * (count - 1);
                else height += VerticalSpacing * (count - 1);
            }
            return new NSize(width, height);
        }
    }

    public class NStackPanel : NDirectedLayoutPanel<NStackLayout>
    {
        public static readonly NSchema NStackPanelSchema = NSchema.Create(typeof(NStackPanel), NDirectedLayoutPanelSchema);
        public static readonly NProperty FillModeProperty = NStackPanelSchema.AddSlot("FillMode", typeof(ENStackFillMode), ENStackFillMode.None);
        public static readonly NProperty FitModeProperty = NStackPanelSchema.AddSlot("FitMode", typeof(ENStackFitMode), ENStackFitMode.None);
        public static readonly NProperty UniformWidthsProperty = NStackPanelSchema.AddSlot("UniformWidths", typeof(ENUniformSize), ENUniformSize.None);
        public static readonly NProperty UniformHeightsProperty = NStackPanelSchema.AddSlot("UniformHeights", typeof(ENUniformSize), ENUniformSize.None);

        public NStackPanel()
        {
        }

        public ENStackFillMode FillMode { get => (ENStackFillMode)GetValue(FillModeProperty); set => SetValue(FillModeProperty, value); }
        public ENStackFitMode FitMode { get => (ENStackFitMode)GetValue(FitModeProperty); set => SetValue(FitModeProperty, value); }
        public ENUniformSize UniformWidths { get => (ENUniformSize)GetValue(UniformWidthsProperty); set => SetValue(UniformWidthsProperty, value); }
        public ENUniformSize UniformHeights { get => (ENUniformSize)GetValue(UniformHeightsProperty); set => SetValue(UniformHeightsProperty, value); }
    }

    /// <summary>
    /// Inherits the one-line stacking measure, so children are never wrapped onto a new line here,
    /// unlike Nevron's wrap flow panel; UniformWidths and UniformHeights are plain properties with
    /// no slot, so setting them raises no property change.
    /// </summary>
    public class NWrapFlowPanel : NDirectedLayoutPanel<NWrapFlowLayout>
    {
        public static readonly NSchema NWrapFlowPanelSchema = NSchema.Create(typeof(NWrapFlowPanel), NDirectedLayoutPanelSchema);

        public NWrapFlowPanel()
        {
            Direction = ENHVDirection.LeftToRight;
        }

        public ENUniformSize UniformWidths { get; set; }
        public ENUniformSize UniformHeights { get; set; }
    }

    /// <summary>
    /// MaxOrdinal is stored, but measuring still stacks all children in one line, as the base class
    /// does, whereas Nevron's table flow panel places children in rows or columns of MaxOrdinal
    /// cells.
    /// </summary>
    public class NTableFlowPanel : NDirectedLayoutPanel<NTableFlowLayout>
    {
        public static readonly NSchema NTableFlowPanelSchema = NSchema.Create(typeof(NTableFlowPanel), NDirectedLayoutPanelSchema);
        public static readonly NProperty MaxOrdinalProperty = NTableFlowPanelSchema.AddSlot("MaxOrdinal", typeof(int), 1);

        public int MaxOrdinal { get => (int)GetValue(MaxOrdinalProperty); set => SetValue(MaxOrdinalProperty, value); }
    }

    /// <summary>
    /// No measure override here, so the plain NPanel rule applies (farthest child X or Y plus its
    /// size), not a sum over dock areas as in Nevron; UniformWidths is a plain property with no
    /// slot.
    /// </summary>
    public class NDockPanel : NLayoutPanel<NDockLayout, NWidget>
    {
        public static readonly NSchema NDockPanelSchema = NSchema.Create(typeof(NDockPanel), NLayoutPanelSchema);
        public ENUniformSize UniformWidths { get; set; }

        public void Add(NWidget widget, ENDockArea area)
        {
            NDockLayout.SetDockArea(widget, area);
            Add(widget);
        }

    }

    /// <summary>Children placed at their own X and Y.</summary>
    public class NUserPanel : NPanel
    {
        public static readonly NSchema NUserPanelSchema = NSchema.Create(typeof(NUserPanel), NPanelSchema);
    }

    /// <summary>Holds several children and shows only the one at VisibleIndex.</summary>
    public class NSingleVisiblePanel : NPanel
    {
        public static readonly NSchema NSingleVisiblePanelSchema = NSchema.Create(typeof(NSingleVisiblePanel), NPanelSchema);
        public static readonly NProperty VisibleIndexProperty = NSingleVisiblePanelSchema.AddSlot("VisibleIndex", typeof(int), -1);

        static NSingleVisiblePanel()
        {
            VisibleIndexProperty.Changed = (node, data) =>
            {
                var panel = (NSingleVisiblePanel)node;
                panel.VisibleIndexChanged?.Invoke(new NValueChangeEventArgs(panel, data));
            };
        }

        public int VisibleIndex { get => (int)GetValue(VisibleIndexProperty); set => SetValue(VisibleIndexProperty, value); }

        public NWidget VisibleElement { get => VisibleWidget; set => VisibleWidget = value; }

        /// <summary>Measure only the visible child (otherwise the largest child).</summary>
        public bool SizeToVisible { get; set; }

        public NWidget VisibleWidget
        {
            get => VisibleIndex >= 0 && VisibleIndex < Count ? this[VisibleIndex] : null;
            set => VisibleIndex = IndexOf(value);
        }

        public event Function<NValueChangeEventArgs> VisibleIndexChanged;

        public override void Add(NWidget widget)
        {
            base.Add(widget);
            if (VisibleIndex < 0) VisibleIndex = 0;
        }

        protected override NSize MeasureContent(bool defaultMeasure) =>
            SizeToVisible ? VisibleWidget?.GetMeasure() ?? NSize.Zero : base.MeasureContent(defaultMeasure);
    }

    /// <summary>A widget with one content widget.</summary>
    public class NContentHolder : NWidget
    {
        public static readonly NSchema NContentHolderSchema = NSchema.Create(typeof(NContentHolder), NWidgetSchema);

        public NContentHolder() { }

        public NContentHolder(object content)
        {
            Content = NWidget.FromObject(content);
        }

        public NWidget Content
        {
            get => GetChildrenCount() > 0 ? GetChildAt(0) as NWidget : null;
            set
            {
                RemoveAllChildren();
                if (value != null) AppendChild(value);
            }
        }

        protected override NSize MeasureContent(bool defaultMeasure) => Content?.GetMeasure() ?? NSize.Zero;
    }

    /// <summary>Two boxes placed by a relation (side by side or one above the other) with spacing.</summary>
    public class NPairBox : NWidget
    {
        public static readonly NSchema NPairBoxSchema = NSchema.Create(typeof(NPairBox), NWidgetSchema);
        public static readonly NProperty SpacingProperty = NPairBoxSchema.AddSlot("Spacing", typeof(double), 0.0);
        public static readonly NProperty BoxesRelationProperty = NPairBoxSchema.AddSlot("BoxesRelation", typeof(ENPairBoxRelation), ENPairBoxRelation.Box1BeforeBox2);
        public static readonly NProperty FillModeProperty = NPairBoxSchema.AddSlot("FillMode", typeof(ENStackFillMode), ENStackFillMode.None);
        public static readonly NProperty FitModeProperty = NPairBoxSchema.AddSlot("FitMode", typeof(ENStackFitMode), ENStackFitMode.None);

        NWidget box1, box2;

        public NPairBox() : this(null, null) { }

        public NPairBox(object box1, object box2)
        {
            Box1 = NWidget.FromObject(box1);
            Box2 = NWidget.FromObject(box2);
        }

        public NPairBox(object box1, object box2, ENPairBoxRelation relation) : this(box1, box2)
        {
            BoxesRelation = relation;
        }

        public NPairBox(object box1, object box2, ENPairBoxRelation relation, bool fillModeEqual) : this(box1, box2, relation)
        {
            if (fillModeEqual) FillMode = ENStackFillMode.Equal;
        }

        public NPairBox(object box1, object box2, bool horizontal) : this(box1, box2, horizontal ? ENPairBoxRelation.Box1BeforeBox2 : ENPairBoxRelation.Box1AboveBox2)
        {
        }

        public NWidget Box1
        {
            get => box1;
            set { ReplaceChild(box1, value); box1 = value; }
        }

        public NWidget Box2
        {
            get => box2;
            set { ReplaceChild(box2, value); box2 = value; }
        }

        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
        public ENPairBoxRelation BoxesRelation { get => (ENPairBoxRelation)GetValue(BoxesRelationProperty); set => SetValue(BoxesRelationProperty, value); }
        public ENStackFillMode FillMode { get => (ENStackFillMode)GetValue(FillModeProperty); set => SetValue(FillModeProperty, value); }
        public ENStackFitMode FitMode { get => (ENStackFitMode)GetValue(FitModeProperty); set => SetValue(FitModeProperty, value); }
    }
}
