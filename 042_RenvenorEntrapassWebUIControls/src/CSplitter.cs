/*
 * A splitter driven by a styleable Direction rather than by orientation directly. The Direction
 * setter also sets the base Orientation: horizontal directions give a vertical orientation and
 * vertical directions a horizontal one. For RightToLeft and BottomToTop, ArrangeContent lets the
 * base lay out both panes and then swaps their slots, so Pane1 ends up on the right or at the
 * bottom.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public class CSplitter : NSplitter
  {
    public static readonly NSchema CSplitterSchema;
    public static readonly NProperty DirectionProperty;

    static CSplitter()
    {
      CSplitterSchema = NSchema.Create(typeof(CSplitter), NSplitterSchema);

      //DirectionProperty
      DirectionProperty = CSplitterSchema.AddSlot(nameof(Direction), typeof(ENHVDirection), ENHVDirection.LeftToRight);
      DirectionProperty.SetAffectsArrange(true);
      DirectionProperty.SetAffectsDisplay(true);
      DirectionProperty.SetStyleable(true);
    }
    public CSplitter()
    {
      // Matches the LeftToRight default of DirectionProperty.
      Orientation = ENHVOrientation.Vertical;
    }

    public ENHVDirection? Direction
    {
      get { return (ENHVDirection)GetValue(DirectionProperty); }
      set
      {
        // Null becomes LeftToRight; the getter unboxes the stored value and never returns null.
        var newValue = value ?? ENHVDirection.LeftToRight;
        SetValue(DirectionProperty, newValue);
        switch (newValue)
        {
          case ENHVDirection.LeftToRight:
          case ENHVDirection.RightToLeft:
            Orientation = ENHVOrientation.Vertical;
            break;
          case ENHVDirection.TopToBottom:
          case ENHVDirection.BottomToTop:
            Orientation = ENHVOrientation.Horizontal;
            break;
        }
      }
    }

    /// <summary>
    /// Slots are read after the base arrange has set them; for LeftToRight and TopToBottom the
    /// panes stay where the base put them.
    /// </summary>
    protected override void ArrangeContent(NRectangle ca)
    {
      base.ArrangeContent(ca);
      var pane1Slot = this.Pane1.ArrangeSlot;
      var pane2Slot = this.Pane2.ArrangeSlot;
      switch (Direction)
      {
        case ENHVDirection.RightToLeft:
        case ENHVDirection.BottomToTop:
          this.Pane1.ArrangeSlot = pane2Slot;
          this.Pane2.ArrangeSlot = pane1Slot;
          break;
      }
    }
  }
}
