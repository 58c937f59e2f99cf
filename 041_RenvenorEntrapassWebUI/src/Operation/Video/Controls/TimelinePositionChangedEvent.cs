/*
 * Forwards each playback position change from a timeline control into the binding model as an
 * event, subscribing in the constructor and unsubscribing on dispose.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video.Controls
{
  public class TimelinePositionChangedEvent : Mvvm.NWidgetEventBase
  {
    private readonly TimeLineControl widget;

    public TimelinePositionChangedEvent(Mvvm.BindingModel model, TimeLineControl widget) : base(model)
    {
      this.widget = widget;
      widget.PositionChanged += Widget_OnPositionChanged;
    }

    private void Widget_OnPositionChanged(object sender, SimpleTimelinePlaybackEventsArgs e)
    {
      ExecuteEvent(e.PlaybackPosition);
    }

    protected override void DisposeManagedResources()
    {
      base.DisposeManagedResources();
      // Removing the handler stops the control from calling into this object after it is disposed.
      widget.PositionChanged -= Widget_OnPositionChanged;
    }
  }
}
