/*
 * Provides a range slider for picking a span, and it paints its own background. The axis is
 * hidden, and then a top bar, a band between the two thumbs and a thin bar at each thumb's inner
 * edge are drawn in that order, each over the previous one. The fills and the top bar height are
 * styleable schema properties. Every background paint raises DelimitersChanged with the two bar
 * rectangles it just drew, so listeners learn the thumb positions through painting. A static
 * helper builds the polygon symbol used for thumb heads.
 */
using System;
using System.Collections.Generic;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.Controls
{
    /// <summary>
    /// A more advanced slider with additional features.
    /// </summary>
    public class RangeSelector : NRangeSlider
    {
        #region Fields

        private double start;
        private double end;

        #endregion
        #region Schema

        /// <summary>
        /// RangeSelector class schema.
        /// </summary>
		public static readonly NSchema RangeSelectorSchema;

        /// <summary>
        /// TopbarHeight defaults to 15 and DelimitersFill to a white color fill; RangeFill and
        /// TopbarFill get no default here.
        /// </summary>
        static RangeSelector()
        {
            //create the schema and register all properties in it
            RangeSelectorSchema = NSchema.Create(typeof(RangeSelector), NRangeSlider.NRangeSliderSchema);

            RangeFillProperty = RangeSelectorSchema.AddSlot(nameof(RangeFillProperty), typeof(NFill));
            RangeFillProperty.SetStyleable(true);
            RangeFillProperty.SetAffectsDisplay(true);

            TopbarFillProperty = RangeSelectorSchema.AddSlot(nameof(TopbarFillProperty), typeof(NFill));
            TopbarFillProperty.SetStyleable(true);
            TopbarFillProperty.SetAffectsDisplay(true);

            TopbarHeightProperty = RangeSelectorSchema.AddSlot("TopbarHeightProperty", typeof(double), 15d);
            TopbarHeightProperty.SetStyleable(true);
            TopbarHeightProperty.SetAffectsDisplay(true);

            DelimitersFillProperty = RangeSelectorSchema.AddSlot("DelimitersFillProperty", typeof(NFill), new NColorFill(NColor.White));
            DelimitersFillProperty.SetStyleable(true);
            DelimitersFillProperty.SetAffectsDisplay(true);
        }

        #endregion

        #region Constructors

        public RangeSelector()
        {
        }

        /// <summary>
        /// Snaps values to steps of 1 and starts with the selected range spanning 0 to 100; these
        /// slider values are set independently of the start and end passed to SetLimits.
        /// </summary>
        public RangeSelector(double start, double end)
        {
            TicksPlacement = ENTicksPlacement.None;
            SnapValue(1);
            SetLimits(start, end);

            BeginValue = 0;
            EndValue = 100;
        }

        #endregion

        #region Properties

        public static readonly NProperty RangeFillProperty;
        public NFill RangeFill
        {
            get
            {
                return (NFill)this.GetValue(RangeFillProperty);
            }
            set
            {
                this.SetValue(RangeFillProperty, value);
            }
        }

        public static readonly NProperty TopbarFillProperty;
        public NFill TopbarFill
        {
            get
            {
                return (NFill)this.GetValue(TopbarFillProperty);
            }
            set
            {
                this.SetValue(TopbarFillProperty, value);
            }
        }

        public static readonly NProperty DelimitersFillProperty;
        public NFill DelimitersFill
        {
            get
            {
                return (NFill)this.GetValue(DelimitersFillProperty);
            }
            set
            {
                this.SetValue(DelimitersFillProperty, value);
            }
        }
        public static readonly NProperty TopbarHeightProperty;
        public double TopbarHeight
        {
            get
            {
                return (double)GetValue(TopbarHeightProperty);
            }
            set
            {
                SetValue(TopbarHeightProperty, value);
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Shared by all callers: each GetThumbHeadSymbol call replaces it with the fill of the
        /// symbol it just built.
        /// </summary>
        private static NFill shapeFill;
        /// <summary>
        /// Builds a four-point polygon whose top edge spans the full width. For size 10x20, the
        /// unflipped shape is (0,0), (10,0), (10,20), (0,10), which puts the full-height side on
        /// the right. Flipped, it is (0,0), (10,0), (10,10), (0,20), which puts that side on the
        /// left. A null fill becomes white.
        /// </summary>
        public static NSymbol GetThumbHeadSymbol(NSize size, NFill fill = null, bool flipped = false)
        {
            double height = size.Height;
            double width = size.Width;

            NPoint[] arrowPoints = null;

            if (flipped)
            {
                arrowPoints = new[]
                          {
                        new NPoint(width,height *0.5),
                        new NPoint(0,height)
                        };
            }
            else
            {
                arrowPoints = new[]
                          {
                        new NPoint(width,height),
                        new NPoint(0,height *0.5)
                        };

            }
            List<NPoint> pathPoints_ = new List<NPoint>
                            {
                        new NPoint(0,0),
                        new NPoint(width,0)
                        };

            // The arrow points are appended after the top edge so the polygon outline is traced in
            // order around the shape.
            pathPoints_.AddRange(arrowPoints);

            shapeFill = fill ?? new NColorFill(NColor.White);

            NPolygonSymbolShape shape = new NPolygonSymbolShape(pathPoints_.ToArray(), ENFillRule.EvenOdd);
            shape.Fill = shapeFill;

            NSymbol symbol = new NSymbol();
            symbol.Add(shape);

            return symbol;
        }

        public void SetLimits(double start, double end)
        {
            this.start = start;
            this.end = end;
        }

        protected override void OnPaintBackground(NPaintVisitor visitor)
        {
            base.OnPaintBackground(visitor);


            // The axis is hidden so only the custom layers show; the call order below sets the
            // stacking, with the delimiter bars on top.
            this.Axis.Visibility = ENVisibility.Hidden;

            PaintTopbar(visitor);
            PaintRangeColor(visitor);
            PaintDelimiterBars(visitor);
        }

        /// <summary>
        /// Raised from PaintDelimiterBars, so it fires on every background paint and not only when
        /// a thumb moves; handlers run inside the paint pass.
        /// </summary>
        public event EventHandler<RangeSelectorDelimiterChangedEventArgs> DelimitersChanged;

        private void PaintDelimiterBars(NPaintVisitor visitor)
        {
            visitor.ClearStyles();

            RangeSelector visual = (RangeSelector)visitor.CurrentVisual;

            // Each bar is 2 wide and Height - 5 tall. The begin bar starts 1 left of the begin
            // thumb's right edge, so it straddles that edge, and the end bar starts at the end
            // thumb's left edge. Both bars use the begin thumb's top plus the thumb's top padding.
            NRectangle beginDelimiter = new NRectangle(visual.BeginThumb.X + visual.BeginThumb.Width - 1, visual.BeginThumb.Y + visual.Thumb.Padding.Top, 2, this.Height - 5);
            NRectangle endDelimiter = new NRectangle(visual.EndThumb.X, visual.BeginThumb.Y + visual.Thumb.Padding.Top, 2, this.Height - 5);

            visitor.SetFill(this.DelimitersFill);

            visitor.PaintRectangle(beginDelimiter);
            visitor.PaintRectangle(endDelimiter);

            // The event args carry the begin bar as the left bounds and the end bar as the right
            // bounds.
            DelimitersChanged?.Invoke(this, new RangeSelectorDelimiterChangedEventArgs(beginDelimiter, endDelimiter));
        }

        private void PaintTopbar(NPaintVisitor visitor)
        {
            visitor.ClearStyles();

            RangeSelector visual = (RangeSelector)visitor.CurrentVisual;
            // The top bar spans the full control width from the top-left corner and is
            // TopbarHeight tall.
            NRectangle rect = new NRectangle(0, 0, visual.Width, TopbarHeight);

            visitor.SetFill(this.TopbarFill);
            visitor.PaintRectangle(rect);
        }

        private void PaintRangeColor(NPaintVisitor visitor)
        {
            visitor.ClearStyles();

            RangeSelector visual = (RangeSelector)visitor.CurrentVisual;

            // The band starts at the begin thumb's right edge, at the same top as the delimiter
            // bars, and its height follows the axis.
            double xStart = visual.BeginThumb.X + visual.BeginThumb.Width;
            double yStart = visual.BeginThumb.Y + visual.Thumb.Padding.Top;

            double xEnd = visual.EndThumb.X;
            double height = visual.Axis.Height;

            // The width is measured from the begin thumb's left edge: with BeginThumb at X 20 and
            // 10 wide and EndThumb at X 80, the band starts at 30 and is 60 wide.
            NRectangle rect = new NRectangle(xStart, yStart, xEnd - visual.BeginThumb.X, height);

            visitor.SetFill(this.RangeFill);
            visitor.PaintRectangle(rect);
        }

        #endregion
    }

    /// <summary>
    /// Contains data about added range.
    /// </summary>
    public class RangeSelectorDelimiterChangedEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Immutable snapshot of the two delimiter bars' bounds as they were painted.
        /// </summary>
        public RangeSelectorDelimiterChangedEventArgs(NRectangle leftDelimiter, NRectangle rightDelimiter)
        {
            LeftDelimiterBounds = leftDelimiter;
            RightDelimiterBounds = rightDelimiter;
        }

        #endregion

        #region Public Properties

        public NRectangle LeftDelimiterBounds { get; }

        public NRectangle RightDelimiterBounds { get; }

        #endregion
    }
}
