// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): visuals, input elements, box elements and
// the widget base with its properties, events and overridable members. Plain: values are kept, change
// events fire, measuring is a simple sum of preferred sizes and insets; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Nevron.Nov.Dom
{
    /// <summary>A node that takes part in display (painting is a no-op here).</summary>
    public class NVisual : NElement
    {
        public static readonly NSchema NVisualSchema = NSchema.Create(typeof(NVisual), NElementSchema);

        public virtual void DoPrePaint(NPaintVisitor visitor) => OnPrePaint(visitor);
        public virtual void DoPostPaint(NPaintVisitor visitor) => OnPostPaint(visitor);
        protected virtual void OnPrePaint(NPaintVisitor visitor) { }
        protected virtual void OnPostPaint(NPaintVisitor visitor) { }

        public virtual void AccumulateDisplayChildren(NDisplayVisitor visitor, NList<NVisual> list)
        {
            for (int i = 0; i < GetChildrenCount(); i++)
            {
                if (GetChildAt(i) is NVisual visual) list.Add(visual);
            }
        }

        public virtual NRegion GetClip() => NRegion.FromRectangle(NRectangle.Zero);

        public NVisual ParentVisual => GetFirstAncestor<NVisual>();

        /// <summary>Paints this visual and its display children with the visitor (which draws nothing).</summary>
        public void VisitDisplaySubtree(NPaintVisitor visitor)
        {
            visitor.CurrentVisual = this;
            DoPrePaint(visitor);
            var children = new NList<NVisual>();
            AccumulateDisplayChildren(null, children);
            foreach (var child in children) child.VisitDisplaySubtree(visitor);
            DoPostPaint(visitor);
        }

        /// <summary>
        /// These three have empty bodies in this stub, so changing a property never triggers any
        /// update; in Nevron Open Vision they mark the element so that the next update repaints,
        /// remeasures or rearranges it.
        /// </summary>
        public void InvalidateDisplay() { }
        public void InvalidateMeasure(bool defaultMeasure = false) { }
        public void InvalidateArrange(bool arrange = false) { }
    }

    public class NDisplayVisitor
    {
    }

    /// <summary>Receives paint calls; the stand-in keeps the current fill and stroke and draws nothing.</summary>
    public class NPaintVisitor : NDisplayVisitor
    {

        public NPaintVisitor(object graphics, double resolution, NMatrix transform, NRegion clip)
        {
            Graphics = graphics;
            Resolution = resolution;
            Clip = clip.Bounds;
        }

        public object Graphics { get; }
        public double Resolution { get; }
        public NRectangle Clip { get; }
        public NFill Fill { get; private set; }
        public NStroke Stroke { get; private set; }
        public NFont Font { get; private set; }
        public NVisual CurrentVisual { get; set; }

        public void ClearStyles()
        {
            Fill = null;
            Stroke = null;
        }

        public void SetFill(NFill fill) => Fill = fill;
        public void ClearStroke() => Stroke = null;
        public void SetFont(NFont font) => Font = font;
        /// <summary>
        /// This method and the other paint methods below draw nothing in this stub. The Nevron Open
        /// Vision paint visitor renders rectangles, polygons, ellipses and text with its current
        /// fill, stroke and font.
        /// </summary>
        public void PaintRectangle(NRectangle rectangle) { }
        public void PaintPolygon(NPolygon polygon, ENFillRule fillRule) { }
        public void PaintPolygon(NPolygon polygon) { }
        public void PaintEllipse(NRectangle rectangle) { }
        public void PaintString(NRectangle rectangle, string text, ref NPaintTextRectSettings settings) { }
    }

    public struct NPaintTextRectSettings
    {
        public ENTextWrapMode WrapMode { get; set; }
        public ENTextHorzAlign HorzAlign { get; set; }
        public ENTextVertAlign VertAlign { get; set; }
    }

}

namespace Nevron.Nov.UI
{
    using Nevron.Nov.Dom;


    /// <summary>Element that receives input: enabled state, focus, mouse and keyboard events.</summary>
    public class NInputElement : NVisual
    {
        public static readonly NSchema NInputElementSchema = NSchema.Create(typeof(NInputElement), NVisualSchema);
        public static readonly NProperty EnabledProperty = NInputElementSchema.AddSlot("Enabled", typeof(bool), true);
        public static readonly NProperty AllowFocusProperty = NInputElementSchema.AddSlot("AllowFocus", typeof(bool), true);
        public static readonly NProperty IsDisabledProperty = NInputElementSchema.AddSlot("IsDisabled", typeof(bool), false);
        public static readonly NProperty CursorProperty = NInputElementSchema.AddSlot("Cursor", typeof(NCursor), null);

        static NInputElement()
        {
            EnabledProperty.Changed = (node, data) =>
            {
                var element = (NInputElement)node;
                element.SetValue(IsDisabledProperty, !(bool)data.NewValue);
                element.EnabledChanged?.Invoke(new NValueChangeEventArgs(element, data));
            };
        }

        public bool Enabled
        {
            get => (bool)GetValue(EnabledProperty);
            set => SetValue(EnabledProperty, value);
        }

        public bool AllowFocus
        {
            get => (bool)GetValue(AllowFocusProperty);
            set => SetValue(AllowFocusProperty, value);
        }

        public NCursor Cursor
        {
            get => (NCursor)GetValue(CursorProperty);
            set => SetValue(CursorProperty, value);
        }

        public bool AllowDrop { get; set; }
        public bool AllowMouseCapture { get; set; }

        public event Function<NDragActionEventArgs> DragOver;
        public event Function<NDragActionEventArgs> DragDrop;

        public bool IsFocused { get; private set; }

        public event Function<NValueChangeEventArgs> EnabledChanged;
        public event Function<NMouseButtonEventArgs> MouseDown;
        public event Function<NMouseButtonEventArgs> MouseUp;
        public event Function<NMouseEventArgs> MouseMove;
        public event Function<NMouseWheelEventArgs> MouseWheel;
        public event Function<NMouseOverChangeEventArgs> MouseEnter;
        public event Function<NMouseOverChangeEventArgs> MouseLeave;
        public event Function<NMouseOverChangeEventArgs> MouseIn;
        public event Function<NMouseOverChangeEventArgs> MouseOut;
        public event Function<NKeyEventArgs> KeyDown;
        public event Function<NKeyEventArgs> KeyUp;
        public event Function<NInputCharEventArgs> InputChar;
        public event Function<NFocusChangeEventArgs> GotFocus;
        public event Function<NFocusChangeEventArgs> LostFocus;
        public event Function<NFocusChangeEventArgs> FocusIn;
        public event Function<NFocusChangeEventArgs> FocusOut;

        public bool Focus()
        {
            // In this stub IsFocused is set but never cleared, and no other element gets LostFocus
            // or FocusOut. In Nevron Open Vision, focusing an element takes the focus away from
            // the element that had it.
            if (!AllowFocus || !Enabled) return false;
            IsFocused = true;
            var args = new NFocusChangeEventArgs(this);
            OnGotFocus(args);
            FocusIn?.Invoke(args);
            return true;
        }

        protected virtual void OnMouseDown(NMouseButtonEventArgs args) => MouseDown?.Invoke(args);
        protected virtual void OnKeyDown(NKeyEventArgs args) => KeyDown?.Invoke(args);
        protected virtual void OnInputChar(NInputCharEventArgs args) => InputChar?.Invoke(args);
        protected virtual void OnGotFocus(NFocusChangeEventArgs args) => GotFocus?.Invoke(args);
    }

    /// <summary>Element with a box: position, size limits, margins, padding, border, fills and font.</summary>
    public class NBoxElement : NInputElement
    {
        public static readonly NSchema NBoxElementSchema = NSchema.Create(typeof(NBoxElement), NInputElementSchema);
        public static readonly NProperty XProperty = NBoxElementSchema.AddSlot("X", typeof(double), 0.0);
        public static readonly NProperty YProperty = NBoxElementSchema.AddSlot("Y", typeof(double), 0.0);
        public static readonly NProperty WidthProperty = NBoxElementSchema.AddSlot("Width", typeof(double), 0.0);
        public static readonly NProperty HeightProperty = NBoxElementSchema.AddSlot("Height", typeof(double), 0.0);
        public static readonly NProperty MinWidthProperty = NBoxElementSchema.AddSlot("MinWidth", typeof(double), 0.0);
        public static readonly NProperty MinHeightProperty = NBoxElementSchema.AddSlot("MinHeight", typeof(double), 0.0);
        public static readonly NProperty MaxWidthProperty = NBoxElementSchema.AddSlot("MaxWidth", typeof(double), double.PositiveInfinity);
        public static readonly NProperty MaxHeightProperty = NBoxElementSchema.AddSlot("MaxHeight", typeof(double), double.PositiveInfinity);
        public static readonly NProperty PreferredWidthProperty = NBoxElementSchema.AddSlot("PreferredWidth", typeof(double), double.NaN);
        public static readonly NProperty PreferredHeightProperty = NBoxElementSchema.AddSlot("PreferredHeight", typeof(double), double.NaN);
        public static readonly NProperty DesiredHeightProperty = NBoxElementSchema.AddSlot("DesiredHeight", typeof(double), 0.0);
        public static readonly NProperty MarginsProperty = NBoxElementSchema.AddSlot("Margins", typeof(NMargins), NMargins.Zero);
        public static readonly NProperty PaddingProperty = NBoxElementSchema.AddSlot("Padding", typeof(NMargins), NMargins.Zero);
        public static readonly NProperty BorderThicknessProperty = NBoxElementSchema.AddSlot("BorderThickness", typeof(NMargins), NMargins.Zero);
        public static readonly NProperty BorderProperty = NBoxElementSchema.AddSlot("Border", typeof(NBorder), null);
        public static readonly NProperty BackgroundFillProperty = NBoxElementSchema.AddSlot("BackgroundFill", typeof(NFill), null);
        public static readonly NProperty TextFillProperty = NBoxElementSchema.AddSlot("TextFill", typeof(NFill), null);
        public static readonly NProperty FontProperty = NBoxElementSchema.AddSlot("Font", typeof(NFont), null);
        public static readonly NProperty FocusDecoratorProperty = NBoxElementSchema.AddSlot("FocusDecorator", typeof(NFocusDecorator), null);
        public static readonly NProperty HorizontalPlacementProperty = NBoxElementSchema.AddSlot("HorizontalPlacement", typeof(ENHorizontalPlacement), ENHorizontalPlacement.Fill);
        public static readonly NProperty VerticalPlacementProperty = NBoxElementSchema.AddSlot("VerticalPlacement", typeof(ENVerticalPlacement), ENVerticalPlacement.Fill);
        public static readonly NProperty VisibilityProperty = NBoxElementSchema.AddSlot("Visibility", typeof(ENVisibility), ENVisibility.Visible);

        static NBoxElement()
        {
            VisibilityProperty.Changed = (node, data) => ((NBoxElement)node).VisibilityChanged?.Invoke(new NValueChangeEventArgs(node, data));
        }

        public double X { get => (double)GetValue(XProperty); set => SetValue(XProperty, value); }
        public double Y { get => (double)GetValue(YProperty); set => SetValue(YProperty, value); }
        public double Width { get => (double)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
        public double Height { get => (double)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
        public double MinWidth { get => (double)GetValue(MinWidthProperty); set => SetValue(MinWidthProperty, value); }
        public double MinHeight { get => (double)GetValue(MinHeightProperty); set => SetValue(MinHeightProperty, value); }
        public double MaxWidth { get => (double)GetValue(MaxWidthProperty); set => SetValue(MaxWidthProperty, value); }
        public double MaxHeight { get => (double)GetValue(MaxHeightProperty); set => SetValue(MaxHeightProperty, value); }
        public double PreferredWidth { get => (double)GetValue(PreferredWidthProperty); set => SetValue(PreferredWidthProperty, value); }
        public double PreferredHeight { get => (double)GetValue(PreferredHeightProperty); set => SetValue(PreferredHeightProperty, value); }
        public NMargins Margins { get => (NMargins)GetValue(MarginsProperty); set => SetValue(MarginsProperty, value); }
        public NMargins Padding { get => (NMargins)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public NMargins BorderThickness { get => (NMargins)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
        public NBorder Border { get => (NBorder)GetValue(BorderProperty); set => SetValue(BorderProperty, value); }
        public NFill BackgroundFill { get => (NFill)GetValue(BackgroundFillProperty); set => SetValue(BackgroundFillProperty, value); }
        public NFill TextFill { get => (NFill)GetValue(TextFillProperty); set => SetValue(TextFillProperty, value); }
        public NFont Font { get => (NFont)GetValue(FontProperty); set => SetValue(FontProperty, value); }
        public ENHorizontalPlacement HorizontalPlacement { get => (ENHorizontalPlacement)GetValue(HorizontalPlacementProperty); set => SetValue(HorizontalPlacementProperty, value); }
        public ENVerticalPlacement VerticalPlacement { get => (ENVerticalPlacement)GetValue(VerticalPlacementProperty); set => SetValue(VerticalPlacementProperty, value); }
        public ENVisibility Visibility { get => (ENVisibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }

        public double FontSize
        {
            get => Font?.Size ?? 9;
            set => Font = new NFont(Font?.Name ?? "Arial", value, Font?.Style ?? ENFontStyle.Regular);
        }

        public NSize PreferredSize
        {
            get => new NSize(PreferredWidth, PreferredHeight);
            set { PreferredWidth = value.Width; PreferredHeight = value.Height; }
        }

        public NSize MinSize
        {
            get => new NSize(MinWidth, MinHeight);
            set { MinWidth = value.Width; MinHeight = value.Height; }
        }

        /// <summary>The area given to the element by its parent's arrange (sets the bounds).</summary>
        public NRectangle ArrangeSlot
        {
            get => Bounds;
            set => SetBounds(value);
        }

        public NPoint Location
        {
            get => new NPoint(X, Y);
            set { X = value.X; Y = value.Y; }
        }

        public NSize Size
        {
            get => new NSize(Width, Height);
            set { Width = value.Width; Height = value.Height; }
        }

        public NRectangle Bounds
        {
            get => new NRectangle(X, Y, Width, Height);
            set { X = value.X; Y = value.Y; Width = value.Width; Height = value.Height; }
        }

        public double DesiredWidth => GetMeasure().Width;
        public double DesiredHeight => GetMeasure().Height;
        public NSize DesiredSize => GetMeasure();

        public event Function<NValueChangeEventArgs> VisibilityChanged;

        public NMargins GetInsets() => Padding + BorderThickness;

        public NRectangle GetBorderEdge() => new NRectangle(0, 0, Width, Height);

        public NRectangle GetContentEdge()
        {
            var rectangle = GetBorderEdge();
            rectangle.Deflate(GetInsets());
            return rectangle;
        }

        public NRectangle GetPaddingEdge()
        {
            var rectangle = GetBorderEdge();
            rectangle.Deflate(BorderThickness);
            return rectangle;
        }

        /// <summary>Preferred size where set, else content size plus insets, kept within the limits.</summary>
        public NSize GetMeasure()
        {
            if (Visibility == ENVisibility.Collapsed) return NSize.Zero;
            var content = MeasureContent(false);
            var insets = GetInsets();
            var width = double.IsNaN(PreferredWidth) ? content.Width + insets.Left + insets.Right : PreferredWidth;
            var height = double.IsNaN(PreferredHeight) ? content.Height + insets.Top + insets.Bottom : PreferredHeight;
            width = Math.Min(Math.Max(width, MinWidth), MaxWidth);
            height = Math.Min(Math.Max(height, MinHeight), MaxHeight);
            return new NSize(width, height);
        }

        public NSize GetMeasure(bool defaultMeasure) => GetMeasure();

        public void SetBounds(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            ArrangeContent(GetContentEdge());
        }

        public void SetBounds(NRectangle bounds) => SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);

        protected virtual NSize MeasureContent(bool defaultMeasure) => NSize.Zero;

        protected virtual void ArrangeContent(NRectangle contentArea) { }

        protected virtual void OnPaintBackground(NPaintVisitor visitor) { }

        protected virtual void OnPaintBorder(NPaintVisitor visitor) { }

        protected override void OnPrePaint(NPaintVisitor visitor)
        {
            OnPaintBackground(visitor);
            OnPaintBorder(visitor);
        }

        public override NRegion GetClip() => NRegion.FromRectangle(GetBorderEdge());
    }

    /// <summary>The base of every widget.</summary>
    public class NWidget : NBoxElement
    {
        public static readonly NSchema NWidgetSchema = NSchema.Create(typeof(NWidget), NBoxElementSchema);
        public static readonly NProperty TooltipProperty = NWidgetSchema.AddSlot("Tooltip", typeof(NTooltip), null);

        public NWidget()
        {
        }

        public NTooltip Tooltip
        {
            get => (NTooltip)GetValue(TooltipProperty);
            set => SetValue(TooltipProperty, value);
        }

        public NWindow OwnerWindow => GetFirstAncestor<NWindow>();

        public NDesktop OwnerDesktop => NDesktop.Current;

        /// <summary>A point in the parent's coordinates given in this widget's (the offset of X and Y).</summary>
        public NPoint ParentToLocal(NPoint point) => new NPoint(point.X - X, point.Y - Y);

        /// <summary>Screen coordinates: the widget offsets summed up to the root.</summary>
        public bool TryLocalToScreen(NPoint point, out NPoint screenPoint)
        {
            for (NNode node = this; node != null; node = node.ParentNode)
            {
                if (node is NBoxElement box) point = new NPoint(point.X + box.X, point.Y + box.Y);
            }
            screenPoint = point;
            return true;
        }

        public bool TryScreenToLocal(NPoint screenPoint, out NPoint point)
        {
            TryLocalToScreen(NPoint.Zero, out var origin);
            point = new NPoint(screenPoint.X - origin.X, screenPoint.Y - origin.Y);
            return true;
        }

        /// <summary>A widget for a value: widgets as they are, images in an image box, others as text.</summary>
        public static NWidget FromObject(object value)
        {
            switch (value)
            {
                case null: return new NLabel();
                case NWidget widget: return widget;
                case NImage image: return new NImageBox(image);
                default: return new NLabel(value.ToString());
            }
        }
    }

    /// <summary>A widget that is built from one or more child widgets.</summary>
    public class NCompositeWidget<T> : NWidget, IEnumerable<T> where T : NWidget
    {
        public static readonly NSchema NCompositeWidgetSchema = NSchema.Create(typeof(NCompositeWidget<T>), NWidgetSchema);

        public int Count => GetChildrenCount();
        public T this[int index] => (T)GetChildAt(index);
        public virtual void Add(T child) => InsertChild(GetChildrenCount(), child);
        public void Insert(int index, T child) => InsertChild(index, child);
        public void Remove(T child) => RemoveChild(child);
        public void RemoveAt(int index) => RemoveChildAt(index);
        public void Clear() => RemoveAllChildren();
        public int IndexOf(T child) => IndexOfChild(child);

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Creates the widget that shows one item of a data source (by default from the item's value).</summary>
    public class NWidgetFactory<T>
    {
        public virtual NWidget CreateWidget(T item) => NWidget.FromObject(item);
    }

    /// <summary>The screen the widgets are shown on.</summary>
    public class NDesktop
    {
        public static NDesktop Current { get; } = new NDesktop();

        /// <summary>Device pixels per device independent pixel.</summary>
        public double DIP2PX { get; set; } = 1;
    }

    public class NFocusDecorator
    {
    }

    public class NCursor
    {
        public NCursor(ENPredefinedCursor predefinedCursor)
        {
            PredefinedCursor = predefinedCursor;
        }

        public ENPredefinedCursor PredefinedCursor { get; }

        public static NCursor GetMoveCursor() => new NCursor(ENPredefinedCursor.Move);
    }
}
