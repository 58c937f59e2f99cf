/*
 * A slider that can paint its track in two fills: up to the thumb with BeforeThumbBackgroundFill,
 * and beyond it with the axis's own background fill. When that fill is set, OnPaintBackground
 * paints the before segment, then the normal background, then the after segment. The axis itself
 * is hidden so that only these shapes show. Each segment is rectangles plus two small circles at
 * its outer end, which round its corners.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public class CSlider : NSlider
  {
    static CSlider()
    {
      CSliderSchema = NSchema.Create(typeof(CSlider), NSliderSchema);

      // The null default keeps two-tone painting off until a style or caller sets a fill.
      BeforeThumbBackgroundFillProperty = CSliderSchema.AddSlot("BeforeThumbBackgroundFillProperty", typeof(NFill), null);
      BeforeThumbBackgroundFillProperty.SetStyleable(true);
      BeforeThumbBackgroundFillProperty.SetAffectsDisplay(true);
    }

    public static readonly NSchema CSliderSchema;

    public static readonly NProperty BeforeThumbBackgroundFillProperty;

    public CSlider()
    {
    }

    public NFill BeforeThumbBackgroundFill
    {
      get { return (NFill)GetValue(BeforeThumbBackgroundFillProperty); }
      set { SetValue(BeforeThumbBackgroundFillProperty, value); }
    }

    protected override void OnPaintBackground(NPaintVisitor visitor)
    {
      PaintTimeBackground(visitor, true);
      base.OnPaintBackground(visitor);
      PaintTimeBackground(visitor, false);
    }

    /// <summary>
    /// The current visual is cast to CSlider and used without a null check, so it must be a
    /// CSlider.
    /// </summary>
    private void PaintTimeBackground(NPaintVisitor visitor, bool isBefore)
    {
      if (BeforeThumbBackgroundFill != null)
      {
        Axis.Visibility = ENVisibility.Hidden;
        var padEdge = GetPaddingEdge();

        visitor.ClearStyles();

        var slider = visitor.CurrentVisual as CSlider;
        var axis = slider.Axis;
        NRectangle rc;
        // Cap circles are 6 across. With axis X 10, Y 20 and height 10, the circles sit at Y 20
        // and Y 24, and the left strip at X 10, Y 23, 3 wide and 4 tall fills the gap between
        // them.
        var diameter = 6d;
        var ellipse = new NRectangle(axis.X, axis.Y, diameter, diameter);
        if (isBefore)
        {

          // Paint before thumb background
          visitor.SetFill(BeforeThumbBackgroundFill);

          // Paint rect
          rc = new NRectangle(axis.X, axis.Y + ellipse.Height / 2, ellipse.Width / 2, axis.Height - ellipse.Height);
          visitor.PaintRectangle(rc);

          // Paint linear
          rc = new NRectangle(axis.X + ellipse.Width / 2, axis.Y, Thumb.X + Thumb.Width / 2 - axis.X - 2, axis.Height);
          // Starts at the cap circles' center and ends near the thumb center. With axis X 10,
          // thumb X 50 and thumb width 10, the width is 55 - 10 - 2 = 43, so it spans 13 to 56.
          visitor.PaintRectangle(rc);

          // Paint ellipses
          // First ellipse
          visitor.PaintEllipse(ellipse);
          // Last ellipse
          ellipse.Y = axis.Y + axis.Height - ellipse.Height;
          visitor.PaintEllipse(ellipse);
        }
        else
        {
          // The after segment uses the axis's own background fill. It runs from the thumb center
          // toward the right end, where a 3-wide strip and two circles placed against the axis's
          // right edge form the right cap.
          visitor.SetFill(axis.BackgroundFill);

          // Paint rect
          rc = new NRectangle(Thumb.X + Thumb.Width / 2, axis.Y, axis.Width - ellipse.Width / 2 - Thumb.X, axis.Height);
          visitor.PaintRectangle(rc);

          // Paint linear
          rc = new NRectangle(axis.X + axis.Width - ellipse.Width / 2, axis.Y + ellipse.Height / 2, ellipse.Width / 2, axis.Height - ellipse.Height);
          visitor.PaintRectangle(rc);

          // Paint ellipses
          // First ellipse
          ellipse.X = axis.X + axis.Width - ellipse.Width;
          ellipse.Y = axis.Y;
          visitor.PaintEllipse(ellipse);

          // Second ellipse
          ellipse.Y = axis.Y + axis.Height - ellipse.Height;
          visitor.PaintEllipse(ellipse);

        }
      }
    }
  }
}
