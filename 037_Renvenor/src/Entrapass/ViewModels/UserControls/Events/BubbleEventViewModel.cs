/*
 * Holds what one event bubble shows: a timestamp, event text, four string parameters, a flag and a
 * WPF brush. Every property reads and writes through the base class's GetValue and SetValue,
 * naming itself with a lambda instead of a string.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Media;

namespace Renvenor.Entrapass.ViewModels.UserControls.Events
{
  public class BubbleEventViewModel : ViewModelBase
  {
    /// <summary>
    /// Stored as text rather than a DateTime, so the caller formats the time before assigning it.
    /// </summary>
    public String EventDateTime
    {
      get { return GetValue(() => EventDateTime); }
      set { SetValue(() => EventDateTime, value); }
    }

    public String TextEvent
    {
      get { return GetValue(() => TextEvent); }
      set { SetValue(() => TextEvent, value); }
    }

    public String Param1
    {
      get { return GetValue(() => Param1); }
      set { SetValue(() => Param1, value); }
    }

    public String Param2
    {
      get { return GetValue(() => Param2); }
      set { SetValue(() => Param2, value); }
    }

    public String Param3
    {
      get { return GetValue(() => Param3); }
      set { SetValue(() => Param3, value); }
    }

    public String Param4
    {
      get { return GetValue(() => Param4); }
      set { SetValue(() => Param4, value); }
    }

    public Boolean TBA
    {
      get { return GetValue(() => TBA); }
      set { SetValue(() => TBA, value); }
    }

    /// <summary>
    /// A Brush rather than a Color, so the view can bind it directly to a fill or background.
    /// </summary>
    public Brush Marker
    {
      get { return GetValue(() => Marker); }
      set { SetValue(() => Marker, value); }
    }
  }
}
