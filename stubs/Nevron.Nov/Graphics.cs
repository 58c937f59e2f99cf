// Stand-in for the Nevron Open Vision library (Nevron.Nov.Graphics): colours, fills, strokes, fonts,
// geometry values and the paint visitor. Plain data; painting calls only record nothing.
using System;
using System.Collections.Generic;
using Nevron.Nov.Dom;

namespace Nevron.Nov
{
    public struct NAngle
    {
        public NAngle(double value)
        {
            Value = value;
        }

        public double Value { get; }
        public static NAngle Zero => new NAngle(0);
    }
}

namespace Nevron.Nov.Graphics
{
    public struct NColor : IEquatable<NColor>
    {
        public NColor(byte r, byte g, byte b) : this(255, r, g, b) { }

        public NColor(int r, int g, int b) : this((byte)r, (byte)g, (byte)b) { }

        public NColor(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public NColor(NColor color, byte alpha) : this(alpha, color.R, color.G, color.B) { }

        public NColor(NColor color, int alpha) : this((byte)alpha, color.R, color.G, color.B) { }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        /// <summary>The opacity from 0 to 1.</summary>
        public float Alpha => A / 255f;

        public uint ARGB => (uint)(A << 24 | R << 16 | G << 8 | B);

        public static NColor FromRGB(byte r, byte g, byte b) => new NColor(r, g, b);
        public static NColor FromRGB(int r, int g, int b) => new NColor(r, g, b);
        public static NColor FromARGB(int a, int r, int g, int b) => new NColor((byte)a, (byte)r, (byte)g, (byte)b);
        public static NColor FromColor(NColor color, float alpha) => new NColor(color, (byte)Math.Round(alpha * 255));

        public static NColor Transparent => new NColor(0, 255, 255, 255);
        public static NColor White => new NColor(255, 255, 255);
        public static NColor Black => new NColor(0, 0, 0);
        public static NColor Red => new NColor(255, 0, 0);
        public static NColor Green => new NColor(0, 128, 0);
        public static NColor Gray => new NColor(128, 128, 128);
        public static NColor LightGray => new NColor(211, 211, 211);
        public static NColor DarkGray => new NColor(169, 169, 169);
        public static NColor DarkBlue => new NColor(0, 0, 139);
        public static NColor LightBlue => new NColor(173, 216, 230);

        public bool Equals(NColor other) => A == other.A && R == other.R && G == other.G && B == other.B;
        public override bool Equals(object obj) => obj is NColor other && Equals(other);
        public override int GetHashCode() => (int)ARGB;
        public static bool operator ==(NColor a, NColor b) => a.Equals(b);
        public static bool operator !=(NColor a, NColor b) => !a.Equals(b);

        /// <summary>Moves each channel the given share of the way to white.</summary>
        public NColor Lighten(float amount) =>
            new NColor(A, (byte)(R + (255 - R) * amount), (byte)(G + (255 - G) * amount), (byte)(B + (255 - B) * amount));
    }


    public abstract class NFill : NNode
    {
        public static readonly NSchema NFillSchema = NSchema.Create(typeof(NFill), NNodeSchema);

        public static NFill CreatePredefined(ENPredefinedFillPattern pattern, NColor foreColor, NColor backColor) =>
            new NHatchFill(pattern, foreColor, backColor);

        public virtual NColor GetPrimaryColor() => NColor.Transparent;
    }

    public class NColorFill : NFill
    {
        public NColorFill() { }

        public NColorFill(NColor color)
        {
            Color = color;
        }

        public NColor Color { get; set; }

        public override NColor GetPrimaryColor() => Color;
    }

    public class NHatchFill : NFill
    {
        public NHatchFill(ENPredefinedFillPattern pattern, NColor foreColor, NColor backColor)
        {
            Pattern = pattern;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public ENPredefinedFillPattern Pattern { get; set; }
        public NColor ForeColor { get; set; }
        public NColor BackColor { get; set; }

        public override NColor GetPrimaryColor() => ForeColor;
    }

    public class NImageFill : NFill
    {
        public NImageFill() { }

        public NImageFill(NImage image)
        {
            Image = image;
        }

        public NImage Image { get; set; }
    }

    public class NGradientStop
    {
        public NGradientStop(double offset, NColor color)
        {
            Offset = offset;
            Color = color;
        }

        public double Offset { get; set; }
        public NColor Color { get; set; }
    }

    public class NGradientStopCollection : List<NGradientStop>
    {
    }

    public abstract class NGradientFill : NFill
    {
        public NGradientStopCollection GradientStops { get; set; } = new NGradientStopCollection();

        public override NColor GetPrimaryColor() => GradientStops.Count > 0 ? GradientStops[0].Color : NColor.Transparent;
    }

    public class NLinearGradientFill : NGradientFill
    {
        public NLinearGradientFill() { }

        public NLinearGradientFill(NAngle angle, NColor[] colors)
        {
            Angle = angle;
            for (int i = 0; i < colors.Length; i++)
            {
                GradientStops.Add(new NGradientStop(colors.Length == 1 ? 0 : (float)i / (colors.Length - 1), colors[i]));
            }
        }

        public NLinearGradientFill(NLinearGradientFill source)
        {
            Angle = source.Angle;
            GradientStops.AddRange(source.GradientStops);
        }

        public NAngle Angle { get; set; }
    }

    public class NStockGradientFill : NGradientFill
    {
        public NStockGradientFill(ENGradientStyle style, ENGradientVariant variant, NColor beginColor, NColor endColor)
        {
            Style = style;
            Variant = variant;
            GradientStops.Add(new NGradientStop(0, beginColor));
            GradientStops.Add(new NGradientStop(1, endColor));
        }

        public ENGradientStyle Style { get; set; }
        public ENGradientVariant Variant { get; set; }
    }

    public class NStroke : NNode
    {
        public NStroke(NColor color) : this(1, color) { }

        public NStroke(double width, NColor color)
        {
            Width = width;
            Color = color;
            Fill = new NColorFill(color);
        }

        public double Width { get; set; }
        public NColor Color { get; set; }
        public NFill Fill { get; set; }
        public ENLineCap StartCap { get; set; }
        public ENLineCap EndCap { get; set; }
    }

    public class NFont : NNode
    {
        public NFont() : this("Arial", 9) { }

        public NFont(string name, double size) : this(name, size, ENFontStyle.Regular) { }

        public NFont(string name, double size, ENFontStyle style)
        {
            Name = name;
            Size = size;
            Style = style;
        }

        public string Name { get; set; }
        public double Size { get; set; }
        public ENFontStyle Style { get; set; }

        public bool Bold
        {
            get => (Style & ENFontStyle.Bold) != 0;
            set => Style = value ? Style | ENFontStyle.Bold : Style & ~ENFontStyle.Bold;
        }

        public bool Italic
        {
            get => (Style & ENFontStyle.Italic) != 0;
            set => Style = value ? Style | ENFontStyle.Italic : Style & ~ENFontStyle.Italic;
        }
    }

    public struct NPoint
    {
        public NPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public static NPoint Zero => new NPoint(0, 0);

        public void Translate(double dx, double dy)
        {
            X += dx;
            Y += dy;
        }
    }

    public struct NSize
    {
        public NSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }
        public double Height { get; set; }
        public static NSize Zero => new NSize(0, 0);
    }

    public struct NMargins
    {
        public NMargins(double all) : this(all, all, all, all) { }

        public NMargins(double horizontal, double vertical) : this(horizontal, vertical, horizontal, vertical) { }

        public NMargins(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double Horizontal => Left + Right;
        public double Vertical => Top + Bottom;

        public static NMargins Zero => new NMargins(0);

        /// <summary>Parses "all", "horizontal, vertical" or "left, top, right, bottom".</summary>
        public static NMargins Parse(string text)
        {
            var parts = text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var v = Array.ConvertAll(parts, p => double.Parse(p, System.Globalization.CultureInfo.InvariantCulture));
            switch (v.Length)
            {
                case 1: return new NMargins(v[0]);
                case 2: return new NMargins(v[0], v[1]);
                case 4: return new NMargins(v[0], v[1], v[2], v[3]);
                default: throw new FormatException(text);
            }
        }

        public static NMargins operator +(NMargins a, NMargins b) => new NMargins(a.Left + b.Left, a.Top + b.Top, a.Right + b.Right, a.Bottom + b.Bottom);
    }

    public struct NRectangle
    {
        public NRectangle(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public NRectangle(NPoint location, NSize size) : this(location.X, location.Y, size.Width, size.Height) { }

        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left => X;
        public double Top => Y;
        public double Right => X + Width;
        public double Bottom => Y + Height;
        public NPoint RightBottom => new NPoint(Right, Bottom);
        public static NRectangle Zero => new NRectangle(0, 0, 0, 0);

        public void Inflate(NMargins margins)
        {
            X -= margins.Left;
            Y -= margins.Top;
            Width += margins.Left + margins.Right;
            Height += margins.Top + margins.Bottom;
        }

        public void Deflate(NMargins margins) => Inflate(new NMargins(-margins.Left, -margins.Top, -margins.Right, -margins.Bottom));

    }

    public class NPointList : List<NPoint>
    {
        public NPointList() { }
    }

    public class NPolygon
    {
        public NPolygon(NPointList points)
        {
            Points = points;
        }

        public NPointList Points { get; }
    }

    public class NRegion
    {
        NRegion(NRectangle bounds)
        {
            Bounds = bounds;
        }

        public NRectangle Bounds { get; }

        public static NRegion FromRectangle(NRectangle rectangle) => new NRegion(rectangle);

    }

    /// <summary>A translation (the only transform the project builds).</summary>
    public class NMatrix
    {

        public NMatrix(double offsetX, double offsetY)
        {
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        public double OffsetX { get; }
        public double OffsetY { get; }

    }
}

namespace Nevron.Nov.Graphics
{
    public abstract class NSymbolShape
    {
        public NFill Fill { get; set; }
        public NStroke Stroke { get; set; }
    }

    public class NRectangleSymbolShape : NSymbolShape
    {
        public NRectangleSymbolShape(double x, double y, double width, double height)
        {
            Rectangle = new NRectangle(x, y, width, height);
        }

        public NRectangle Rectangle { get; }
    }

    public class NEllipseSymbolShape : NSymbolShape
    {
        public NEllipseSymbolShape(double x, double y, double width, double height)
        {
            Rectangle = new NRectangle(x, y, width, height);
        }

        public NRectangle Rectangle { get; }
    }

    public class NLineSymbolShape : NSymbolShape
    {
        public NLineSymbolShape(NPoint start, NPoint end)
        {
            Start = start;
            End = end;
        }

        public NPoint Start { get; }
        public NPoint End { get; }
    }

    public class NPolygonSymbolShape : NSymbolShape
    {
        public NPolygonSymbolShape(NPoint[] points, ENFillRule fillRule)
        {
            Points = points;
            FillRule = fillRule;
        }

        public NPoint[] Points { get; }
        public ENFillRule FillRule { get; }
    }

    /// <summary>A shape symbol (arrow, check…) as data: shape, size, fill and added shapes.</summary>
    public class NSymbol : NElement
    {
        public NMargins Padding { get; set; }

        public List<NSymbolShape> Shapes { get; } = new List<NSymbolShape>();

        public void Add(NSymbolShape shape) => Shapes.Add(shape);

        /// <summary>
        /// This stub's Paint has an empty body, so it draws nothing and ignores both the visitor
        /// and the area, unlike the library's symbol, which paints its shapes.
        /// </summary>
        public void Paint(NPaintVisitor visitor, NRectangle area) { }

        public ENSymbolShape Shape { get; set; }
        public NSize Size { get; set; }
        public NFill Fill { get; set; }

        public static NSymbol Create(ENSymbolShape shape, NSize size, NColor color) =>
            new NSymbol { Shape = shape, Size = size, Fill = new NColorFill(color) };

        public NStroke Stroke { get; set; }

        public static NSymbol Create(ENSymbolShape shape, NSize size, NFill fill, NStroke stroke) =>
            new NSymbol { Shape = shape, Size = size, Fill = fill, Stroke = stroke };
    }
}
