/*
 * Paints a composite panel that can draw a soft drop shadow along its right and bottom edges and a
 * separately filled band across one side of its padding area. OnPaintBackground fixes the
 * layering: the shadow first, then the inherited background, then the band on top. The shadow is
 * built from two pattern-filled strips and three gradient corner polygons. Their coordinates come
 * from the border edge size, ShadowOffset, the ShadowOutCorners constant and the border's outer
 * corner radii. While HasShadow is set, GetClip widens the clip on the right and bottom so the
 * shadow stays visible.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CUserPanel : NCompositeWidget<NWidget>
    {
        public static readonly NSchema CUserPanelSchema;
        public static readonly NProperty FirstBackgroundFillProperty;
        public static readonly NProperty FirstBackgroundDirectionProperty;
        public static readonly NProperty FirstBackgroundDimensionProperty;
        public static readonly NProperty HasShadowProperty;
        public static readonly NProperty ShadowOffsetProperty;
        public static readonly NProperty ShadowColorProperty;
        /// <summary>
        /// This is the length of the step between each straight shadow strip and its corner
        /// polygon. The strips start ShadowOffset + 3 from the top or left, and the corner polygons
        /// fill the span from ShadowOffset to that point.
        /// </summary>
        private const double ShadowOutCorners = 3;

        /// <summary>
        /// Builds the schema on the base composite widget schema and registers each slot with its
        /// default. All six slots are styleable and repaint on change, and
        /// FirstBackgroundDimension, HasShadow and ShadowOffset also invalidate measure.
        /// </summary>
        static CUserPanel()
        {
            CUserPanelSchema = NSchema.Create(typeof (CUserPanel), NCompositeWidgetSchema);
            FirstBackgroundFillProperty = CUserPanelSchema.AddSlot("FirstBackgroundFill", typeof (NFill), null);
            FirstBackgroundFillProperty.SetStyleable(true);
            FirstBackgroundFillProperty.SetAffectsDisplay(true);
            FirstBackgroundDirectionProperty = CUserPanelSchema.AddSlot("FirstBackgroundDirection", typeof (ENHVDirection),
                                                                        ENHVDirection.Up);
            FirstBackgroundDirectionProperty.SetStyleable(true);
            FirstBackgroundDirectionProperty.SetAffectsDisplay(true);
            FirstBackgroundDimensionProperty = CUserPanelSchema.AddSlot("FirstBackgroundDimension", typeof (double), 200d);
            FirstBackgroundDimensionProperty.SetStyleable(true);
            FirstBackgroundDimensionProperty.SetAffectsDisplay(true);
            FirstBackgroundDimensionProperty.SetAffectsMeasure(true);
            HasShadowProperty = CUserPanelSchema.AddSlot("HasShadow", typeof(bool), false);
            HasShadowProperty.SetStyleable(true);
            HasShadowProperty.SetAffectsDisplay(true);
            HasShadowProperty.SetAffectsMeasure(true);

            ShadowOffsetProperty = CUserPanelSchema.AddSlot("ShadowOffset", typeof(int), 3);
            ShadowOffsetProperty.SetStyleable(true);
            ShadowOffsetProperty.SetAffectsDisplay(true);
            ShadowOffsetProperty.SetAffectsMeasure(true);

            ShadowColorProperty = CUserPanelSchema.AddSlot("ShadowColor", typeof(NColor), NColor.FromColor(NColor.Black, 0.75f));
            ShadowColorProperty.SetStyleable(true);
            ShadowColorProperty.SetAffectsDisplay(true);
        }

        public CUserPanel()
        {
        }

        public NFill FirstBackgroundFill
        {
            get { return (NFill)GetValue(FirstBackgroundFillProperty); }
            set { SetValue(FirstBackgroundFillProperty, value); }
        }

        public ENHVDirection FirstBackgroundDirection
        {
            get { return (ENHVDirection)GetValue(FirstBackgroundDirectionProperty); }
            set { SetValue(FirstBackgroundDirectionProperty, value); }
        }

        public double FirstBackgroundDimension
        {
            get { return (double)GetValue(FirstBackgroundDimensionProperty); }
            set { SetValue(FirstBackgroundDimensionProperty, value); }
        }

        public bool HasShadow
        {
            get { return (bool)GetValue(HasShadowProperty); }
            set { SetValue(HasShadowProperty, value); }
        }

        public double ShadowOffset
        {
            // The setter stores the value as int in the int slot, and this getter casts the stored
            // value back to int.
            get { return (int)GetValue(ShadowOffsetProperty); }
            // The cast truncates fractional offsets, so setting 2.7 stores and returns 2.
            set { SetValue(ShadowOffsetProperty, (int)value); }
        }

        public NColor ShadowColor
        {
            get { return (NColor)GetValue(ShadowColorProperty); }
            set { SetValue(ShadowColorProperty, value); }
        }

        /// <summary>
        /// NMargins takes left, top, right, bottom, so only the right and bottom grow; bounds of
        /// 0,0,100x50 with offset 3 become 0,0,103x53. Without a shadow the base clip is returned
        /// unchanged.
        /// </summary>
        public override NRegion GetClip()
        {
            if (HasShadow)
            {
                var clipRectagle = base.GetClip().Bounds;
                clipRectagle.Inflate(new NMargins(0, 0, ShadowOffset, ShadowOffset));
                return NRegion.FromRectangle(clipRectagle);
            }

            return base.GetClip();
        }

        protected override void OnPaintBackground(NPaintVisitor visitor)
        {
            // The shadow is painted before the inherited background so the background covers the
            // part of the shadow under the panel. The band is painted last so it sits above the
            // background.
            PaintShadow(visitor);
            base.OnPaintBackground(visitor);
            PaintFirstBackground(visitor);
        }

        /// <summary>
        /// Every piece fills from ShadowColor to the same color with alpha 0. Corner radii come
        /// from the border's outer corners and fall back to 0 when Border or a corner is null.
        /// Coordinates use only the border edge's Width and Height, so they are measured from the
        /// widget origin.
        /// </summary>
        private void PaintShadow(NPaintVisitor visitor)
        {
            if(HasShadow)
            {
                var borderRectagle = GetBorderEdge();
                var transparentShadowColor = new NColor(ShadowColor, 0);
                var roundBorderRightY = Border?.RightBottomCorner?.OuterYRadius ?? 0;
                var roundBorderBottomX = Border?.BottomRightCorner?.OuterXRadius ?? 0;

                // These are the lengths of the right and bottom strips. With a 200 x 100 border
                // edge, square corners and offset 3, shadowHorizon = 100 - 0 - 3 - 3 = 94 and
                // shadowVertical = 200 - 0 - 3 - 3 = 194.
                var shadowHorizon = borderRectagle.Height - roundBorderRightY - ShadowOffset - ShadowOutCorners;
                var shadowVertical = borderRectagle.Width - roundBorderBottomX - ShadowOffset - ShadowOutCorners;

                // Right top corner
                var rigthTopPolygon = new NPolygon(CreateRightTopCornerPoints(borderRectagle));
                visitor.SetFill(new NStockGradientFill(ENGradientStyle.FromCorner, ENGradientVariant.Variant2, ShadowColor, transparentShadowColor));
                visitor.PaintPolygon(rigthTopPolygon);

                // Continuing the example, the right strip is x 200, y 6, width 3, height 94, so it
                // runs from y 6 to y 100 just outside the right edge. A bottom-right X radius
                // moves its left side inward and widens it by the same amount.
                var rightRectangle = new NRectangle(borderRectagle.Width - roundBorderBottomX, ShadowOffset + ShadowOutCorners, ShadowOffset + roundBorderBottomX, shadowHorizon);
                visitor.SetFill(NFill.CreatePredefined(ENPredefinedFillPattern.Weave, ShadowColor, transparentShadowColor));
                visitor.PaintRectangle(rightRectangle);
                
                var bottomLeftPolygon = new NPolygon(CreateBottomLeftCornerPoints(borderRectagle));
                visitor.SetFill(new NStockGradientFill(ENGradientStyle.FromCorner, ENGradientVariant.Variant1, ShadowColor, transparentShadowColor));
                visitor.PaintPolygon(bottomLeftPolygon);

                // Continuing the example, the bottom strip is x 6, y 100, width 194, height 3,
                // spanning x 6 to x 200 below the bottom edge. The right-bottom Y radius raises it
                // and makes it taller by that amount.
                var bottomRectangle = new NRectangle(ShadowOffset + ShadowOutCorners, borderRectagle.Height - roundBorderRightY, shadowVertical, ShadowOffset + roundBorderRightY);
                visitor.SetFill(NFill.CreatePredefined(ENPredefinedFillPattern.DarkVertical, ShadowColor, transparentShadowColor));
                visitor.PaintRectangle(bottomRectangle);

                // The last corner is built from the two strips' finished rectangles, so it closes
                // the gap where their outer ends meet.
                var bottomRightPolygon = new NPolygon(CreateBottomRightCornerPoints(bottomRectangle, rightRectangle));
                visitor.SetFill(new NStockGradientFill(ENGradientStyle.FromCorner, ENGradientVariant.Variant0, ShadowColor, transparentShadowColor));
                visitor.PaintPolygon(bottomRightPolygon);

            }
        }

        /// <summary>
        /// In the example with square corners, the points are (200,3), (200,6), (203,6), (203,3).
        /// With a right-top Y radius, the outer top is instead cut by a diagonal from (203, 3 +
        /// radius/2) to (200,3).
        /// </summary>
        private NPointList CreateRightTopCornerPoints(NRectangle borderRectangle)
        {
            var roundBorderRightY = Border?.RightTopCorner?.OuterYRadius ?? 0;
            var roundBorderBottomX = Border?.BottomRightCorner?.OuterXRadius ?? 0;
            var polygonPoints = new NPointList();
            polygonPoints.Add(new NPoint(borderRectangle.Width - roundBorderBottomX, ShadowOffset));
            polygonPoints.Add(new NPoint(borderRectangle.Width - roundBorderBottomX, ShadowOffset + ShadowOutCorners));
            polygonPoints.Add(new NPoint(borderRectangle.Width + ShadowOffset, ShadowOffset + ShadowOutCorners));
            if (roundBorderRightY == 0)
            {
                polygonPoints.Add(new NPoint(borderRectangle.Width + ShadowOffset, ShadowOffset));
            }
            else
            {
                polygonPoints.Add(new NPoint(borderRectangle.Width + ShadowOffset, ShadowOffset + roundBorderRightY / 2));
                polygonPoints.Add(new NPoint(borderRectangle.Width, ShadowOffset));
            }

            return polygonPoints;
        }

        /// <summary>
        /// Mirrors the top-right corner along the bottom. With height 100, offset 3 and no
        /// bottom-left X radius it yields (3,100), (6,100), (6,103), (3,103). With a radius, the
        /// outer left is cut from (3 + radius/2, 103) to (3,100). Its top edge uses the
        /// right-bottom Y radius so it lines up with the bottom strip.
        /// </summary>
        private NPointList CreateBottomLeftCornerPoints(NRectangle borderRectangle)
        {
            var roundBorderRightY = Border?.RightBottomCorner?.OuterYRadius ?? 0;
            var roundBorderLeftX = Border?.BottomLeftCorner?.OuterXRadius ?? 0;
            var polygonPoints = new NPointList();
            polygonPoints.Add(new NPoint(ShadowOffset, borderRectangle.Height - roundBorderRightY));
            polygonPoints.Add(new NPoint(ShadowOffset + ShadowOutCorners, borderRectangle.Height - roundBorderRightY));
            polygonPoints.Add(new NPoint(ShadowOffset + ShadowOutCorners, borderRectangle.Height + ShadowOffset));
            if (roundBorderLeftX == 0)
            {
                polygonPoints.Add(new NPoint(ShadowOffset, borderRectangle.Height + ShadowOffset));
            }
            else
            {
                polygonPoints.Add(new NPoint(ShadowOffset + roundBorderLeftX / 2, borderRectangle.Height + ShadowOffset));
                polygonPoints.Add(new NPoint(ShadowOffset, borderRectangle.Height));
            }

            return polygonPoints;
        }

        /// <summary>
        /// Starts at the inner point where the bottom strip's right side meets the right strip's
        /// bottom, then adds the bottom strip's outer corner. With both radii 0, one outer point
        /// closes a square, in the example (200,100), (200,103), (203,103), (203,100). Otherwise
        /// three points step along the bottom strip's outer line by thirds and half of the
        /// right-bottom Y radius. Three more step along the right strip's outer line by the
        /// bottom-right X radius, and the polygon ends at the right strip's outer corner.
        /// </summary>
        private NPointList CreateBottomRightCornerPoints(NRectangle bottomRectangle, NRectangle rightRectangle)
        {
            var roundBorderRightY = Border?.RightBottomCorner?.OuterYRadius ?? 0;
            var roundBorderBottomX = Border?.BottomRightCorner?.OuterXRadius ?? 0;
            var polygonPoints = new NPointList();
            polygonPoints.Add(new NPoint(bottomRectangle.Right, rightRectangle.Bottom));
            polygonPoints.Add(bottomRectangle.RightBottom);
            if (roundBorderRightY == 0 && roundBorderBottomX == 0)
            {
                polygonPoints.Add(new NPoint(rightRectangle.Right, bottomRectangle.Bottom));
            }
            else
            {
                polygonPoints.Add(new NPoint(bottomRectangle.RightBottom.X + roundBorderRightY * 1.0 / 3.0, bottomRectangle.RightBottom.Y));
                polygonPoints.Add(new NPoint(bottomRectangle.RightBottom.X + roundBorderRightY / 2.0, bottomRectangle.RightBottom.Y));
                polygonPoints.Add(new NPoint(bottomRectangle.RightBottom.X + roundBorderRightY * 2.0 / 3.0, bottomRectangle.RightBottom.Y));
                polygonPoints.Add(new NPoint(rightRectangle.RightBottom.X, rightRectangle.RightBottom.Y + roundBorderBottomX * 2.0 / 3.0));
                polygonPoints.Add(new NPoint(rightRectangle.RightBottom.X, rightRectangle.RightBottom.Y + roundBorderBottomX / 2.0));
                polygonPoints.Add(new NPoint(rightRectangle.RightBottom.X, rightRectangle.RightBottom.Y + roundBorderBottomX * 1.0 / 3.0));
            }
            polygonPoints.Add(rightRectangle.RightBottom);

            return polygonPoints;
        }

        /// <summary>
        /// Nothing is painted when FirstBackgroundFill is null, which is its default. ClearStyles
        /// resets the visitor before SetFill, so styles set by earlier painting do not carry into
        /// the band.
        /// </summary>
        private void PaintFirstBackground(NPaintVisitor visitor)
        {
            if (FirstBackgroundFill != null)
            {
                // The band position is worked out from the padding edge's width and height; Down
                // and Right start from the padding edge's bottom and right.
                var paddingRectangle = GetPaddingEdge();
                visitor.ClearStyles();
                NRectangle firstBackgroundRectangle;
                switch (FirstBackgroundDirection)
                {
                    // With a padding edge of 10,10,300x400 and a dimension of 200, Up gives
                    // 10,10,300x200 and Down gives 10,210,300x200. The dimension is not clamped,
                    // so a larger value extends the band past the padding edge.
                    case ENHVDirection.Up:
                        firstBackgroundRectangle = new NRectangle(
                            paddingRectangle.X, paddingRectangle.Y, paddingRectangle.Width, FirstBackgroundDimension);
                        break;
                    case ENHVDirection.Down:
                        firstBackgroundRectangle = new NRectangle(
                            paddingRectangle.X, paddingRectangle.Bottom - FirstBackgroundDimension, paddingRectangle.Width, FirstBackgroundDimension);
                        break;
                    case ENHVDirection.Left:
                        firstBackgroundRectangle = new NRectangle(
                            paddingRectangle.X, paddingRectangle.Y, FirstBackgroundDimension, paddingRectangle.Height);
                        break;
                    case ENHVDirection.Right:
                        firstBackgroundRectangle = new NRectangle(
                            paddingRectangle.Right - FirstBackgroundDimension, paddingRectangle.Y, FirstBackgroundDimension, paddingRectangle.Height);
                        break;
                    // Any direction other than the four handled ones throws during painting.
                    default:
                        throw new ArgumentOutOfRangeException("FirstBackgroundDirection");

                }
                visitor.SetFill(FirstBackgroundFill);
                visitor.PaintRectangle(firstBackgroundRectangle);
            }
        }
    }
}
