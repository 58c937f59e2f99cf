/*
 * Timeline event with an identifier, event and received timestamps, a display colour and its own
 * Dispose.
 */
using System;
using System.Windows.Media;

namespace Renvenor.Entrapass.Framework.Interfaces.Controls
{
  public interface ITimeLineEvent
  {
    int EventID { get; set; }
    DateTime TimeStamp { get; }
    DateTime ReceivedTimestamp { get; }
    Color Color { get; }
    /// <summary>
    /// Dispose is declared here directly, not through IDisposable.
    /// </summary>
    void Dispose();
  }
}
