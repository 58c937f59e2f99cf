/*
 * Draws a slider whose track is replaced by colored time bands: the stock axis is hidden, a base
 * fill covers the whole axis rectangle, and each playback metadata entry adds a rectangle colored
 * by its kind. The limits and the event list are plain fields, set through the constructor or
 * through SetLimits and SetPlaybackEvents. Each background paint reads them and maps every event's
 * start and end through the same linear scale, from those limits to the axis width. The four fills
 * are styleable schema properties, so styles can supply them.
 */
using System.Collections.Generic;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.VideoApi;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.Controls
{
    /// <summary>
    /// A more advanced slider with additional features.
    /// </summary>
    public class MultiColorSlider : NSlider
    {
        #region Fields

        /// <summary>
        /// Lower and upper limits of the time scale; they must use the same units as the events'
        /// StartOADateTime and EndOADateTime, or the bands are misplaced.
        /// </summary>
        private double start;
        private double end;
        /// <summary>
        /// Held by reference and enumerated again on every background paint; null means only the
        /// base fill is drawn.
        /// </summary>
        private IEnumerable<PlaybackMetadata> playbackEvents;

        #endregion
        #region Schema

        /// <summary>
        /// MultiColorSlider class schema.
        /// </summary>
		public static readonly NSchema MultiColorSliderSchema;

        /// <summary>
        /// Derives the schema from NSliderSchema and adds four NFill slots, each styleable and
        /// marked as affecting display; no default values are passed for them.
        /// </summary>
        static MultiColorSlider()
        {
            //create the schema and register all properties in it
            MultiColorSliderSchema = NSchema.Create(typeof(MultiColorSlider), NSlider.NSliderSchema);

            BaseBackgroundFillProperty = MultiColorSliderSchema.AddSlot(nameof(BaseBackgroundFillProperty), typeof(NFill));
            BaseBackgroundFillProperty.SetStyleable(true);
            BaseBackgroundFillProperty.SetAffectsDisplay(true);

            AlarmBackgroundFillProperty = MultiColorSliderSchema.AddSlot(nameof(AlarmBackgroundFillProperty), typeof(NFill));
            AlarmBackgroundFillProperty.SetStyleable(true);
            AlarmBackgroundFillProperty.SetAffectsDisplay(true);

            MotionBackgroundFillProperty = MultiColorSliderSchema.AddSlot(nameof(MotionBackgroundFillProperty), typeof(NFill));
            MotionBackgroundFillProperty.SetStyleable(true);
            MotionBackgroundFillProperty.SetAffectsDisplay(true);

            CommonBackgroundFillProperty = MultiColorSliderSchema.AddSlot(nameof(CommonBackgroundFillProperty), typeof(NFill));
            CommonBackgroundFillProperty.SetStyleable(true);
            CommonBackgroundFillProperty.SetAffectsDisplay(true);
        }

        #endregion

        /// <summary>
        /// Leaves both limits at 0 and the event list null until SetLimits and SetPlaybackEvents
        /// are called.
        /// </summary>
        public MultiColorSlider()
        {

        }

        public double Start
        {
            get { return this.start; }
        }

        public double End
        {
            get { return this.end; }
        }

        /// <summary>
        /// Hides tick marks and stores the limits and events; nothing is drawn from them until the
        /// next background paint reads them.
        /// </summary>
        public MultiColorSlider(double start, double end, IEnumerable<PlaybackMetadata> playbackEvents)
        {
            TicksPlacement = ENTicksPlacement.None;
            this.SetLimits(start, end);
            this.SetPlaybackEvents(playbackEvents);
        }

        #region Properties
        public static readonly NProperty BaseBackgroundFillProperty;
        public NFill BaseBackgroundFill
        {
            get
            {
                return (NFill)this.GetValue(BaseBackgroundFillProperty);
            }
            set
            {
                this.SetValue(BaseBackgroundFillProperty, value);
            }
        }
        
        public static readonly NProperty AlarmBackgroundFillProperty;
        public NFill AlarmBackgroundFill
        {
            get
            {
                return (NFill)GetValue(AlarmBackgroundFillProperty);
            }
            set
            {
                SetValue(AlarmBackgroundFillProperty, value);
            }
        }
        
        public static readonly NProperty MotionBackgroundFillProperty;
        public NFill MotionBackgroundFill
        {
            get
            {
                return (NFill)this.GetValue(MotionBackgroundFillProperty);
            }
            set
            {
                this.SetValue(MotionBackgroundFillProperty, value);
            }
        }
        
        public static readonly NProperty CommonBackgroundFillProperty;
        public NFill CommonBackgroundFill
        {
            get
            {
                return (NFill)this.GetValue(CommonBackgroundFillProperty);
            }
            set
            {
                this.SetValue(CommonBackgroundFillProperty, value);
            }
        }

        #endregion
        #region Methods

        public void SetLimits(double start, double end)
        {
            this.start = start;
            this.end = end;
        }

        public void SetPlaybackEvents(IEnumerable<PlaybackMetadata> playbackEvents)
        {
            this.playbackEvents = playbackEvents;
        }

        /// <summary>
        /// Maps a value linearly onto 0..1 across the limits, since 1 - (end - value) / (end -
        /// start) equals (value - start) / (end - start). With start 0, end 100 and value 25 it
        /// gives 1 - 75 / 100 = 0.25. Values outside the limits give results below 0 or above 1, so
        /// such bands reach past the axis edges.
        /// </summary>
        private double GetValuePosition(double value)
        {
            return 1 - (end - value) / (end - start);
        }

        protected override void OnPaintBackground(NPaintVisitor visitor)
        {
            // The base slider background is painted first, so the colored bands are drawn on top
            // of it.
            base.OnPaintBackground(visitor);

            // Hiding the axis leaves the painted bands as the only visible track.
            this.Axis.Visibility = ENVisibility.Hidden;

            PaintBaseColor(visitor);

            if (playbackEvents != null)
            {
                // Bands are painted in enumeration order, so where events overlap the later entry
                // covers the earlier one.
                foreach (var playbackEvent in playbackEvents)
                {
                    PaintTimeBackground(visitor, playbackEvent);
                }
            }
        }

        /// <summary>
        /// Covers the whole axis rectangle with BaseBackgroundFill, which is the color seen
        /// wherever no event band is drawn.
        /// </summary>
        private void PaintBaseColor(NPaintVisitor visitor)
        {
            // Styles are cleared before the fill is set, so no fill from an earlier paint step
            // carries over.
            visitor.ClearStyles();

            MultiColorSlider visual = (MultiColorSlider)visitor.CurrentVisual;
            NSliderAxis axis = visual.Axis;

            var registerEvent = new NRectangle(axis.X, axis.Y, axis.Width, axis.Height);

            visitor.SetFill(BaseBackgroundFill);
            visitor.PaintRectangle(registerEvent);
        }

        private void PaintTimeBackground(NPaintVisitor visitor, PlaybackMetadata playbackMetadata)
        {
            visitor.ClearStyles();

            MultiColorSlider visual = (MultiColorSlider)visitor.CurrentVisual;
            NSliderAxis axis = visual.Axis;

            // Motion takes precedence: an entry flagged as both motion and alarm gets
            // MotionBackgroundFill, and an entry with neither flag gets CommonBackgroundFill.
            if (playbackMetadata.IsMotion)
            {
                visitor.SetFill(this.MotionBackgroundFill);
            }
            else
            {
                if (playbackMetadata.IsAlarm)
                {
                    visitor.SetFill(this.AlarmBackgroundFill);
                }
                else
                {
                    visitor.SetFill(this.CommonBackgroundFill);
                }
            }

            // With limits 0..100, an axis 400 wide and an event from 25 to 50, x1 is 100 and x2 is
            // 200, which gives a band 100 wide.
            double x1 = GetValuePosition(playbackMetadata.StartOADateTime) * axis.Width;
            double x2 = GetValuePosition(playbackMetadata.EndOADateTime) * axis.Width;

            // The band is offset by axis.X and its width is x2 - x1, wherever the axis
            // starts.
            NRectangle rect = new NRectangle(axis.X + x1, axis.Y, x2 - x1, axis.Height);

            visitor.PaintRectangle(rect);
        }

        #endregion
    }
}
