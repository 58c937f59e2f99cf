/*
 * Builds small vector NSymbol icons from a CSymbolShape value: a calendar, a five-point star,
 * three stacked circles, or a triangle pointing in one of four directions. The public Create
 * overloads pick a private builder by shape. The colour overload turns one NColor into a matching
 * fill and stroke, and the five-argument overload lets triangles use separate strokes for sides
 * and base. Each builder lays out shapes in a box from (0,0) to size and returns a new symbol, and
 * a shape with no matching case throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CSymbol
    {
        /// <summary>
        /// Uses the one colour for both a solid fill and a stroke, then defers to the fill/stroke
        /// overload.
        /// </summary>
        public static NSymbol Create(CSymbolShape symbolShape, NSize size, NColor color)
        {
            return CSymbol.Create(symbolShape, size, new NColorFill(color), new NStroke(color));
        }
        /// <summary>
        /// Triangles get the same stroke for sides and base; Calendar, Star5 and ThreeCircles go to
        /// their own builders, and any other value throws.
        /// </summary>
        public static NSymbol Create(CSymbolShape symbolShape, NSize size, NFill fill, NStroke stroke = null)
        {
            switch (symbolShape)
            {
                case CSymbolShape.Calendar:
                    return CSymbol.CreateCalendarSymbol(size, fill, stroke);

                case CSymbolShape.Star5:
                    return CSymbol.CreateStarSymbol(size, fill, stroke, 5);

                case CSymbolShape.ThreeCircles:
                    return CSymbol.CreateThreeCirclesSymbol(size, fill, stroke);

                case CSymbolShape.TriangleUp:
                case CSymbolShape.TriangleDown:
                case CSymbolShape.TriangleLeft:
                case CSymbolShape.TriangleRight:
                    return CSymbol.CreateTriangleSymbol(symbolShape, size, fill, stroke, stroke);

                default:
                    throw new ArgumentOutOfRangeException("symbolShape", symbolShape, null);
            }
        }
        /// <summary>
        /// Only the four triangle shapes accept separate side and base strokes; every other value
        /// throws, including shapes the four-argument overload can draw.
        /// </summary>
        public static NSymbol Create(CSymbolShape symbolShape, NSize size, NFill fill, NStroke sideStroke, NStroke baseStroke)
        {
            switch (symbolShape)
            {
                case CSymbolShape.TriangleUp:
                case CSymbolShape.TriangleDown:
                case CSymbolShape.TriangleLeft:
                case CSymbolShape.TriangleRight:
                    return CSymbol.CreateTriangleSymbol(symbolShape, size, fill, sideStroke, baseStroke);
                default:
                    throw new ArgumentOutOfRangeException("symbolShape", symbolShape, null);
            }
        }
        /// <summary>
        /// sideStroke draws the two slanted sides and baseStroke draws the flat base. Both must be
        /// non-null, because their Width is read before any line is built.
        /// </summary>
        private static NSymbol CreateTriangleSymbol(CSymbolShape symbolShape, NSize size, NFill fill, NStroke sideStroke, NStroke baseStroke)
        {
            NSymbol symbol = new NSymbol();

            List<NSymbolShape> shapes = new List<NSymbolShape>();
            List<NPoint> fillPoints = new List<NPoint>();

            // For TriangleUp with size 10x8, the base runs from (0,8) to (10,8) and the apex is at
            // (5,0).
            var left = 0;
            var midX = size.Width / 2;
            var right = size.Width;
            var top = 0;
            var midY = size.Height / 2;
            var bottom = size.Height;

            var sideOffset = sideStroke.Width - 1;
            var baseOffset = baseStroke.Width - 1;

            Func<NPoint, bool, double, NPoint> OffsetPoint = (cs, isY, offset) =>
            {
                return new NPoint(cs.X, cs.Y);
            };
            // Each line gets its own deep clone of the stroke, so setting triangle caps here
            // leaves the caller's stroke unchanged, as well as the stroke shared by the two sides.
            Func<NPoint, NPoint, NStroke, NSymbolShape> AddLineToSymbol = (p1, p2, stroke) =>
            {
                var lineShape = new NLineSymbolShape(p1, p2);
                lineShape.Stroke = (NStroke)stroke.DeepClone();
                lineShape.Stroke.StartCap = ENLineCap.Triangle;
                lineShape.Stroke.EndCap = ENLineCap.Triangle;
                return lineShape;
            };

            // Each case draws the base first, then the two sides, and records one fill corner per
            // line through OffsetPoint, so the polygon walks the corners in that order. For
            // TriangleLeft at 10x8 the base is the vertical line x=10 from y=0 to 8 and the apex
            // is (0,4).
            switch (symbolShape)
            {
                case CSymbolShape.TriangleUp:
                    shapes.Add(AddLineToSymbol(new NPoint(left, bottom), new NPoint(right, bottom), baseStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(right, bottom), false, -baseOffset));
                    shapes.Add(AddLineToSymbol(new NPoint(left, bottom), new NPoint(midX, top), sideStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(left, bottom), false, sideOffset));

                    shapes.Add(AddLineToSymbol(new NPoint(midX, top), new NPoint(right, bottom), sideStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(midX, top), true, sideOffset));
                    break;
                case CSymbolShape.TriangleDown:
                    shapes.Add(AddLineToSymbol(new NPoint(left, top), new NPoint(right, top), baseStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(right, top), false, -baseOffset));

                    shapes.Add(AddLineToSymbol(new NPoint(left, top), new NPoint(midX, bottom), sideStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(left, top), false, sideOffset));

                    shapes.Add(AddLineToSymbol(new NPoint(midX, bottom), new NPoint(right, top), sideStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(midX, bottom), true, -sideOffset));
                    break;
                case CSymbolShape.TriangleLeft:
                    shapes.Add(AddLineToSymbol(new NPoint(right, top), new NPoint(right, bottom), baseStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(right, bottom), true, -baseOffset));

                    shapes.Add(AddLineToSymbol(new NPoint(right, top), new NPoint(left, midY), sideStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(right, top), true, sideOffset));

                    shapes.Add(AddLineToSymbol(new NPoint(left, midY), new NPoint(right, bottom), sideStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(left, midY), false, sideOffset));
                    break;
                case CSymbolShape.TriangleRight:
                    shapes.Add(AddLineToSymbol(new NPoint(left, top), new NPoint(left, bottom), baseStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(left, bottom), true, -baseOffset));

                    shapes.Add(AddLineToSymbol(new NPoint(left, top), new NPoint(right, midY), sideStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(left, top), true, sideOffset));

                    shapes.Add(AddLineToSymbol(new NPoint(right, midY), new NPoint(left, bottom), sideStroke));
                    fillPoints.Add(OffsetPoint(new NPoint(right, midY), false, -sideOffset));
                    break;
            }

            // The fill polygon is added before the outline lines, so the lines come after it in
            // the symbol's shape order.
            symbol.Add(new NPolygonSymbolShape(fillPoints.ToArray(), ENFillRule.Nonzero)
            {
                Fill = fill
            });
            foreach (var line in shapes)
            {
                symbol.Add(line);
            }
            return symbol;
        }
        private static NSymbol CreateCalendarSymbol(NSize size, NFill fill, NStroke stroke)
        {
            NSymbol symbol = new NSymbol();
            // A lighter tint of the fill's primary colour, used only for the two ellipses drawn
            // over the header.
            NColorFill alphaFill = new NColorFill(fill.GetPrimaryColor().Lighten(0.6f));
            // The grid is a square W by W below a header that takes the remaining height; for
            // 20x26 the header is 6 high and rows and columns are 4 each. A size wider than tall
            // gives a negative header height.
            double headerHeight = size.Height - size.Width;
            double rowHeight = (size.Height - headerHeight) / 5;
            double colWidth = size.Width / 5;

            // Only the first row below the header is filled, as a band across the full width.
            symbol.Add(new NRectangleSymbolShape(0, headerHeight, size.Width, rowHeight)
            {
                Fill = fill,
                Stroke = stroke,
            });
            // Horizontal grid lines start at the header edge; for 20x26 they fall at y = 6, 10,
            // 14, 18, 22 and 26.
            for (double y = headerHeight;y <= size.Height; y += rowHeight)
            {
                var start = new NPoint(0, y);
                var end = new NPoint(size.Width, y);
                symbol.Add(new NLineSymbolShape(start, end)
                {
                    Stroke = (NStroke)stroke.DeepClone()
                });
            }
            // Vertical lines span only the grid, not the header; for width 20 they fall at x = 0,
            // 4, 8, 12, 16 and 20.
            for (double x = 0; x <= size.Width; x += colWidth)
            {
                var start = new NPoint(x, headerHeight);
                var end = new NPoint(x, size.Height);
                symbol.Add(new NLineSymbolShape(start, end)
                {
                    Stroke = (NStroke)stroke.DeepClone()
                });
            }
            // Two ellipses, each one column wide, sit in the second and fourth columns and reach
            // from the top edge into the first row by four fifths of a row height. For 20x26 they
            // start at x 4 and 12 and are 9.2 tall, ending inside the band that runs from 6 to 10.
            symbol.Add(new NEllipseSymbolShape(0 + colWidth * 1, 0, colWidth, rowHeight * 4 / 5 + headerHeight)
            {
                Fill = alphaFill,
                Stroke = (NStroke)stroke?.DeepClone()
            });
            symbol.Add(new NEllipseSymbolShape(0 + colWidth * 3, 0, colWidth, rowHeight * 4 / 5 + headerHeight)
            {
                Fill = (NFill)alphaFill?.DeepClone(),
                Stroke = (NStroke)stroke?.DeepClone()
            });
            return symbol;
        }
        private static NSymbol CreateStarSymbol(NSize size, NFill fill, NStroke stroke, int starPoints)
        {
            // The array holds exactly starPoints vertices, all on the ellipse inscribed in the
            // box, since each radius is half the size on its axis.
            NPoint[] shapePoints = new NPoint[starPoints];

            double CenterX = size.Width/2;
            double CenterY = size.Height/2;
            double xRadius = CenterX;
            double yRadius = CenterY;

            double x = CenterX;
            double y = CenterY;

            double angle = -Math.PI / 2; // TOP
            double amplification = 4 * Math.PI / starPoints; // every second point, two turns in total

            // With 5 points the step is 144 degrees, so the loop visits every second vertex of a
            // pentagon and the polygon edges cross into a pentagram; for 10x10 the first point is
            // (5,0). The Nonzero rule also fills the inner pentagon, where the winding count is
            // two.
            for (var i = 0; i < starPoints; i++)
            {
                shapePoints[i] = new NPoint((float)(x + xRadius * Math.Cos(angle)), (float)(y + yRadius * Math.Sin(angle)));
                angle += amplification;
            }
            NSymbol symbol = new NSymbol();
            symbol.Add(new NPolygonSymbolShape(shapePoints, ENFillRule.Nonzero) { Fill = fill, Stroke = stroke });
            return symbol;
        }
        private static NSymbol CreateThreeCirclesSymbol(NSize size, NFill fill, NStroke stroke)
        {
            NSymbol symbol = new NSymbol();

            // The values named radius serve as ellipse width and height, a quarter of the size
            // rounded. For 16x24 that gives 4 by 6, a gap of (24-18)/2 = 3 and a left edge of
            // (16-4)/2 = 6, so the ellipses start at y 0, 9 and 18 and the last ends at the bottom
            // edge.
            double circleRadiusX = Math.Round(size.Width / 2 / 2);
            double circleRadiusY = Math.Round(size.Height / 2 / 2);
            double spaceBetweenCircle = (size.Height - (circleRadiusY*3))/2;
            double centerX = (size.Width - circleRadiusX) / 2;

            // The first ellipse takes fill and stroke as given, while the other two take deep
            // clones; the null-conditional lets a null fill or stroke pass through to them.
            symbol.Add(new NEllipseSymbolShape(centerX, 0, circleRadiusX, circleRadiusY)
            {
                Fill = fill,
                Stroke = stroke
            });
            symbol.Add(new NEllipseSymbolShape(centerX, circleRadiusY + spaceBetweenCircle, circleRadiusX, circleRadiusY)
            {
                Fill = (NFill)fill?.DeepClone(),
                Stroke = (NStroke)stroke?.DeepClone()
            });
            symbol.Add(new NEllipseSymbolShape(centerX, size.Height - circleRadiusY, circleRadiusX, circleRadiusY)
            {
                Fill = (NFill)fill?.DeepClone(),
                Stroke = (NStroke)stroke?.DeepClone()
            });

            return symbol;
        }
    }
 
}
