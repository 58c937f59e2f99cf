/*
 * A stack panel that can paint two extra layers around its normal background: a soft drop shadow
 * along its right and bottom edges, and a band of a separate fill laid over one side of its
 * padding area. The static constructor registers six styleable properties that drive both layers.
 * Each of them marks the display dirty, and the ones that change size also request a new measure.
 * OnPaintBackground paints the shadow, then the base background, then the band. GetClip widens the
 * clip so the shadow, which reaches past the border, is not cut off.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CStackPanel : NStackPanel
    {
        #region Static

        /// <summary>
        /// Extra run, in the same units as ShadowOffset, added past ShadowOffset: both straight
        /// shadow strips start this far in, and the end pieces use it as their short side.
        /// </summary>
        private const double ShadowOutCorners = 3;

        public static readonly NSchema CStackPanelSchema;

        public static readonly NProperty FirstBackgroundFillProperty;
        public static readonly NProperty FirstBackgroundDirectionProperty;
        public static readonly NProperty FirstBackgroundDimensionProperty;
        public static readonly NProperty HasShadowProperty;
        public static readonly NProperty ShadowOffsetProperty;
        public static readonly NProperty ShadowColorProperty;

        /// <summary>
        /// Registers each property on a schema derived from the NStackPanel schema, with these
        /// defaults: no band fill, LeftToRight, a band size of 200, shadow off, offset 3, and black
        /// scaled by 0.75 as the shadow color.
        /// </summary>
        static CStackPanel()
        {
            CStackPanelSchema = NSchema.Create(typeof(CStackPanel), NStackPanel.NStackPanelSchema);

            FirstBackgroundFillProperty = CStackPanelSchema.AddSlot("FirstBackgroundFill", typeof(NFill), null);
            FirstBackgroundFillProperty.SetStyleable(true);
            FirstBackgroundFillProperty.SetAffectsDisplay(true);

            FirstBackgroundDirectionProperty = CStackPanelSchema.AddSlot("FirstBackgroundDirection", typeof(ENHVDirection), ENHVDirection.LeftToRight);
            FirstBackgroundDirectionProperty.SetStyleable(true);
            FirstBackgroundDirectionProperty.SetAffectsDisplay(true);

            FirstBackgroundDimensionProperty = CStackPanelSchema.AddSlot("FirstBackgroundDimension", typeof(double), 200.0);
            FirstBackgroundDimensionProperty.SetStyleable(true);
            FirstBackgroundDimensionProperty.SetAffectsDisplay(true);
            FirstBackgroundDimensionProperty.SetAffectsMeasure(true);
            
            HasShadowProperty = CStackPanelSchema.AddSlot("HasShadow", typeof(bool), false);
            HasShadowProperty.SetStyleable(true);
            HasShadowProperty.SetAffectsDisplay(true);
            HasShadowProperty.SetAffectsMeasure(true);

            ShadowOffsetProperty = CStackPanelSchema.AddSlot("ShadowOffset", typeof(int), 3);
            ShadowOffsetProperty.SetStyleable(true);
            ShadowOffsetProperty.SetAffectsDisplay(true);
            ShadowOffsetProperty.SetAffectsMeasure(true);

            ShadowColorProperty = CStackPanelSchema.AddSlot("ShadowColor", typeof(NColor), NColor.FromColor(NColor.Black, 0.75f));
            ShadowColorProperty.SetStyleable(true);
            ShadowColorProperty.SetAffectsDisplay(true);
        }
        #endregion

        #region Properties
        public NFill FirstBackgroundFill
        {
            get
            {
                return (NFill)GetValue(FirstBackgroundFillProperty);
            }
            set
            {
                SetValue(FirstBackgroundFillProperty, value);
            }
        }

        public ENHVDirection FirstBackgroundDirection
        {
            get
            {
                return (ENHVDirection)GetValue(FirstBackgroundDirectionProperty);
            }
            set
            {
                SetValue(FirstBackgroundDirectionProperty, value);
            }
        }

        public double FirstBackgroundDimension
        {
            get
            {
                return (double)GetValue(FirstBackgroundDimensionProperty);
            }
            set
            {
                SetValue(FirstBackgroundDimensionProperty, value);
            }
        }

        public bool HasShadow
        {
            get
            {
                return (bool)GetValue(HasShadowProperty);
            }
            set
            {
                SetValue(HasShadowProperty, value);
            }
        }

        /// <summary>
        /// The value is stored as an int although the property is a double, so the setter truncates
        /// (2.7 is kept as 2) and the getter widens it back.
        /// </summary>
        public double ShadowOffset
        {
            get
            {
                return (int)GetValue(ShadowOffsetProperty);
            }
            set
            {
                SetValue(ShadowOffsetProperty, (int)value);
            }
        }

        public NColor ShadowColor
        {
            get
            {
                return (NColor)GetValue(ShadowColorProperty);
            }
            set
            {
                SetValue(ShadowColorProperty, value);
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// With a shadow, the clip bounds grow by ShadowOffset on the right and bottom only, which
        /// is where PaintShadow draws. A 100 by 50 clip with offset 3 becomes 103 by 53.
        /// </summary>
        public override NRegion GetClip()
        {
            if (HasShadow)
            {
                var bounds = base.GetClip().Bounds;
                bounds.Inflate(new NMargins(0, 0, ShadowOffset, ShadowOffset));
                return NRegion.FromRectangle(bounds);
            }
            else
                return base.GetClip();
        }

        /// <summary>
        /// The order sets the layering: the shadow goes first so the base background covers the
        /// parts that fall inside the border, and the band goes last so it sits on top of that
        /// background.
        /// </summary>
        protected override void OnPaintBackground(NPaintVisitor visitor)
        {
            PaintShadow(visitor);

            base.OnPaintBackground(visitor);

            PaintFirstBackground(visitor);
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Builds the shadow from five filled shapes: the top end of the right strip, the right
        /// strip, the left end of the bottom strip, the bottom strip, and the corner piece that
        /// joins the two strips. Positions come only from the border edge's Width and Height, so
        /// each shape is placed relative to the origin and not to the edge's X and Y.
        /// </summary>
        void PaintShadow(NPaintVisitor visitor)
        {
            if (HasShadow)
            {
                var borderRectangle = GetBorderEdge();
                // Same color with alpha 0, so every gradient fades out without shifting hue.
                var transparentShadowColor = new NColor(ShadowColor, (byte)0);

                // Corner curvatures
                var rightBottomCornerY = Border?.RightBottomCorner?.OuterYRadius ?? 0;
                // The right strip runs from ShadowOffset + ShadowOutCorners down to where the
                // bottom-right rounding begins. For height 100, radius 10 and offset 3 that is 100
                // - 10 - 3 - 3 = 84. bottomWidth does the same along the width.
                var rightHeight = borderRectangle.Height - rightBottomCornerY - ShadowOffset - ShadowOutCorners;

                var bottomRightCornerX = Border?.BottomRightCorner?.OuterXRadius ?? 0;
                var bottomWidth = borderRectangle.Width - bottomRightCornerX - ShadowOffset - ShadowOutCorners;
                
                // Draw the right corner
                var rightTopCornerPoints = CreateRightTopCornerPoints(borderRectangle);
                var rightTopCornerPolygon = new NPolygon(rightTopCornerPoints);
                visitor.SetFill(new NStockGradientFill(ENGradientStyle.FromCorner, ENGradientVariant.Variant3, ShadowColor, transparentShadowColor));
                visitor.PaintPolygon(rightTopCornerPolygon, ENFillRule.Alternate);

                // Draw the shadow along the right side
                var rightRectangle = new NRectangle(borderRectangle.Width - bottomRightCornerX, ShadowOffset + ShadowOutCorners, ShadowOffset + bottomRightCornerX, rightHeight);
                // The right strip starts at Width minus the bottom-right X radius and is
                // ShadowOffset + radius wide, so its right side lands at Width + ShadowOffset.
                // With width 200, radius 0 and offset 3 it spans 200 to 203.
                visitor.SetFill(NFill.CreatePredefined(ENPredefinedFillPattern.Horizontal, ShadowColor, transparentShadowColor));
                visitor.PaintRectangle(rightRectangle);

                // Draw the bottom corner
                var bottomLeftCornerPoints = CreateBottomLeftCornerPoints(borderRectangle);
                var bottomLeftCornerPolygon = new NPolygon(bottomLeftCornerPoints);
                visitor.SetFill(new NStockGradientFill(ENGradientStyle.FromCorner, ENGradientVariant.Variant2, ShadowColor, transparentShadowColor));
                visitor.PaintPolygon(bottomLeftCornerPolygon, ENFillRule.Alternate);

                // Draw the shadow along the bottom side
                var bottomRectangle = new NRectangle(ShadowOffset + ShadowOutCorners, borderRectangle.Height - rightBottomCornerY, bottomWidth, ShadowOffset + rightBottomCornerY);
                // Mirrors the right strip: it starts at Height minus the right-bottom Y radius and
                // ends at Height + ShadowOffset. Horizontally it stops at Width minus the
                // bottom-right X radius, where the corner piece takes over.
                visitor.SetFill(NFill.CreatePredefined(ENPredefinedFillPattern.Vertical, ShadowColor, transparentShadowColor));
                visitor.PaintRectangle(bottomRectangle);

                // Draw the shadow of the sharp corner
                var bottomRightCornerPoints = CreateBottomRightCornerPoints(bottomRectangle, rightRectangle);
                var bottomRightCornerPolygon = new NPolygon(bottomRightCornerPoints);
                visitor.SetFill(new NStockGradientFill(ENGradientStyle.FromCorner, ENGradientVariant.Variant1, ShadowColor, transparentShadowColor));
                visitor.PaintPolygon(bottomRightCornerPolygon, ENFillRule.Alternate);                
            }
        }

        NPointList CreateRightTopCornerPoints(NRectangle borderRectangle)
        {
            var rightTopCornerY = Border?.RightTopCorner?.OuterYRadius ?? 0;
            var bottomRightCornerX = Border?.BottomRightCorner?.OuterXRadius ?? 0;

            NPointList points = new NPointList();
            points.Add(new NPoint(borderRectangle.Width - bottomRightCornerX, ShadowOffset));
            points.Add(new NPoint(borderRectangle.Width - bottomRightCornerX, ShadowOffset + ShadowOutCorners));
            points.Add(new NPoint(borderRectangle.Width + ShadowOffset, ShadowOffset + ShadowOutCorners));
            // With a square right-top corner, the fourth point closes a plain rectangle 3 units
            // tall. With a rounded corner, the outer side goes down by half the corner's Y radius
            // and the shape closes back at the border's right edge.
            if (rightTopCornerY == 0)
                points.Add(new NPoint(borderRectangle.Width + ShadowOffset, ShadowOffset));
            else
            {
                points.Add(new NPoint(borderRectangle.Width + ShadowOffset, ShadowOffset + (rightTopCornerY / 2)));
                points.Add(new NPoint(borderRectangle.Width, ShadowOffset));
            }

            return points;
        }

        /// <summary>
        /// Mirrors the right-top piece at the left end of the bottom strip, with its taper driven
        /// by the bottom-left corner's X radius.
        /// </summary>
        NPointList CreateBottomLeftCornerPoints(NRectangle borderRectangle)
        {
            var rightBottomCornerY = Border?.RightBottomCorner?.OuterYRadius ?? 0;
            var bottomLeftCornerX = Border?.BottomLeftCorner?.OuterXRadius ?? 0;

            NPointList points = new NPointList();
            points.Add(new NPoint(ShadowOffset, borderRectangle.Height - rightBottomCornerY));
            points.Add(new NPoint(ShadowOffset + ShadowOutCorners, borderRectangle.Height - rightBottomCornerY));
            points.Add(new NPoint(ShadowOffset + ShadowOutCorners, borderRectangle.Height + ShadowOffset));
            if (bottomLeftCornerX == 0)
                points.Add(new NPoint(ShadowOffset, borderRectangle.Height + ShadowOffset));
            else
            {
                points.Add(new NPoint(ShadowOffset + (bottomLeftCornerX / 2), borderRectangle.Height + ShadowOffset));
                points.Add(new NPoint(ShadowOffset, borderRectangle.Height));
            }

            return points;
        }

        /// <summary>
        /// Fills the gap between the inner ends of both strips and the outer corner at Width +
        /// ShadowOffset, Height + ShadowOffset.
        /// </summary>
        NPointList CreateBottomRightCornerPoints(NRectangle bottomRectangle, NRectangle rightRectangle)
        {
            // Corner curvatures
            var rightBottomCornerY = Border?.RightBottomCorner?.OuterYRadius ?? 0;
            var bottomRightCornerX = Border?.BottomRightCorner?.OuterXRadius ?? 0;

            NPointList points = new NPointList();
            points.Add(new NPoint(bottomRectangle.Right, rightRectangle.Bottom));
            points.Add(bottomRectangle.RightBottom);

            // With both radii 0, the four points form a plain square. For width 200, height 100
            // and offset 3 it runs from 200,100 to 203,103.
            if (rightBottomCornerY == 0 && bottomRightCornerX == 0)
                points.Add(new NPoint(rightRectangle.Right, bottomRectangle.Bottom));
            else
            {
                // For a rounded corner, three points step out along the bottom line at a third, a
                // half and two thirds of the right-bottom Y radius, and three more step down the
                // right line using the bottom-right X radius. A radius of 12 gives steps of 4, 6
                // and 8.
                points.Add(new NPoint(bottomRectangle.RightBottom.X + rightBottomCornerY * 1/3, bottomRectangle.RightBottom.Y));
                points.Add(new NPoint(bottomRectangle.RightBottom.X + rightBottomCornerY / 2, bottomRectangle.RightBottom.Y));
                points.Add(new NPoint(bottomRectangle.RightBottom.X + rightBottomCornerY * 2 / 3, bottomRectangle.RightBottom.Y));

                points.Add(new NPoint(rightRectangle.RightBottom.X, rightRectangle.RightBottom.Y + (bottomRightCornerX * 2 / 3)));
                points.Add(new NPoint(rightRectangle.RightBottom.X, rightRectangle.RightBottom.Y + (bottomRightCornerX / 2)));
                points.Add(new NPoint(rightRectangle.RightBottom.X, rightRectangle.RightBottom.Y + (bottomRightCornerX * 1 / 3)));
            }

            // Ends at the right strip's outer bottom corner. The polygon then closes along the
            // line where the two strips meet.
            points.Add(rightRectangle.RightBottom);

            return points;
        }

        /// <summary>
        /// Paints the band only when a fill is set. The band is FirstBackgroundDimension thick and
        /// is not clamped, so a larger value reaches past the padding edge.
        /// </summary>
        void PaintFirstBackground(NPaintVisitor visitor)
        {
            if (FirstBackgroundFill != null)
            {
                NRectangle rectange = GetPaddingEdge();
                // Clears styles left on the visitor by earlier painting, so only the fill set
                // below applies to the band.
                visitor.ClearStyles();

                NRectangle area;
                // Going by the code rather than the names, LeftToRight is a full-width band at the
                // top, RightToLeft one at the bottom, TopToBottom a full-height column at the
                // left, and BottomToTop one at the right.
                switch (FirstBackgroundDirection)
                {
                    case ENHVDirection.LeftToRight:
                        area = new NRectangle(rectange.X, rectange.Y, rectange.Width, FirstBackgroundDimension);
                        break;
                    case ENHVDirection.RightToLeft:
                        // Uses Y + Height, so this lines up with the bottom of the padding edge.
                        // Example: Y = 0, height 500, dimension 200 starts at Y =
                        // 300.
                        area = new NRectangle(rectange.X, (rectange.Y + rectange.Height - FirstBackgroundDimension), rectange.Width, FirstBackgroundDimension);
                        break;
                    case ENHVDirection.TopToBottom:
                        area = new NRectangle(rectange.X, rectange.Y, FirstBackgroundDimension, rectange.Height);
                        break;
                    case ENHVDirection.BottomToTop:
                        // For example, with X 0, width 500 and dimension 200, the column starts at
                        // X = 300.
                        area = new NRectangle(rectange.X + rectange.Width - FirstBackgroundDimension, rectange.Y, FirstBackgroundDimension, rectange.Height);
                        break;
                    default:
                        // Any value outside the four handled directions throws instead of painting
                        // nothing.
                        throw new System.ArgumentOutOfRangeException("FirstBackgroundDirection");
                }
                visitor.SetFill(this.FirstBackgroundFill);
                visitor.PaintRectangle(area);
            }
        }
        #endregion
    }
}
